/*
 * Opens the pause window from a click, or, in the GamePlay scene, toggles it with Escape. Before
 * opening it stores the current UI selection in Hero.m_lastBtn, and 0.1 s after closing it puts
 * that selection back.
 */
using UnityEngine;

public class PauseBtn : MonoBehaviour {

    public static PauseBtn Instance;
    void Awake()
    {
        Instance = this;
    }
    public void Click_Check()
    {
        if (UI_pause.Instance)
        {
            Hero.Myhero.m_lastBtn = UICamera.selectedObject;
            UI_pause.Instance.SetShow(true);
        }
    }
    void Update()
    {
        if (Application.loadedLevelName == "GamePlay")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // If the UI_Tilitips window is open, Escape closes only that window on this press.
                if (UI_Tilitips.Instance.m_UIroot.activeSelf)
                {
                    UI_Tilitips.Instance.SetShow(false,true);
                    Invoke("setDef", 0.1f);
                    return;
                }
                if (UI_pause.Instance.m_IsShow)
                {
                    if (UI_TipsOK.Instance.m_UIroot.activeSelf)
                        UI_TipsOK.Instance.SetShow(false);
                    UI_pause.Instance.SetShow(false);
                    Invoke("setDef", 0.1f);
                }
                else
                {
                    UI_pause.Instance.SetShow(true);
                    Hero.Myhero.m_lastBtn = UICamera.selectedObject;
                }
            }
        }
    }
    /// <summary>
    /// Called through Invoke so the selection is set back after the window has closed.
    /// </summary>
    void setDef()
    {
        UICamera.selectedObject = Hero.Myhero.m_lastBtn;
    }
}
