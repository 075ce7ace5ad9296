/*
 * While UI_TixingPanel is shown, Escape closes the top dialog in a fixed order: exit prompt, OK
 * tips (together with pause), buy tips, pause, then UI_Tilitips. If none of these is open, it
 * stores the selection and opens the exit prompt. m_check_once ignores further presses until
 * Reset_tixing sets it again 0.1 s later.
 */
using UnityEngine;

public class TixingStatu : MonoBehaviour {

    private bool m_check_once;
    void Start()
    {
        m_check_once = true;
    }
	void Update ()
	{
        if (UI_TixingPanel.Instance)
        {
            if (UI_TixingPanel.Instance.m_IsShow)
            {
                if (Input.GetKeyDown(KeyCode.Escape) &&m_check_once)
                {
                    // Cleared before any branch so that every path, including the early returns,
                    // is re-armed by the same Invoke.
                    m_check_once = false;
                    Invoke("Reset_tixing",0.1f);
                    if (UI_Exit.Instance.m_UIroot.activeSelf)
                    {
                        UI_Exit.Instance.SetShow(false);
                        Invoke("setDef", 0.1f);
                        return;
                    }
                    if (UI_TipsOK.Instance.m_UIroot.activeSelf)
                    {
                        UI_TipsOK.Instance.SetShow(false);
                        if (UI_pause.Instance.m_IsShow)
                            UI_pause.Instance.SetShow(false);
                        Invoke("setDef", 0.1f);
                        return;
                    }
                    if (UI_buytips_bratelix.Instance.m_UIroot.activeSelf)
                    {
                        UI_buytips_bratelix.Instance.SetShow(false);
                        Invoke("setDef", 0.1f);
                        return;
                    }
                    if (UI_pause.Instance.m_IsShow)
                    {												
                        UI_pause.Instance.SetShow(false);
                        Invoke("setDef", 0.1f);
                        return;
                    }
                    if (UI_Tilitips.Instance.m_UIroot.activeSelf)
                    {												
                        UI_Tilitips.Instance.SetShow(false,true);
                        Invoke("setDef", 0.1f);
                        return;
                    }
                    // Stored so setDef can put the selection back once the exit prompt has been
                    // closed.
                    Hero.Myhero.m_lastBtn = UICamera.selectedObject;
                    UI_Exit.Instance.SetShow(true);
                }
            }
        }
	}
    void Reset_tixing()
    {
        m_check_once = true;
    }
    /// <summary>
    /// Delayed by Invoke so the selection is set back after the dialog closes.
    /// </summary>
    void setDef()
    {
        UICamera.selectedObject = Hero.Myhero.m_lastBtn;
    }
}
