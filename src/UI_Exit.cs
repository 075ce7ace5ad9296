/*
 * Shows and hides the exit dialog. While it is visible, UI_GamePanel stops counting, and input
 * focus moves to the confirm button shortly after it opens.
 */
using UnityEngine;

public class UI_Exit : MonoBehaviour {
    public static UI_Exit Instance;
    public GameObject m_UIroot;
    public GameObject m_Confirm;
    public GameObject m_Cancel;
    void Awake() 
    {
        Instance = this;
    
    }
	
	// Use this for initialization
	void Start () 
	{
        // Hiding the dialog in Start means it begins closed and counting stays enabled.
        SetShow(false);
	}
    public void SetShow(bool m_bValue)
    {
        if (m_UIroot.activeSelf != m_bValue)
        {
            m_UIroot.SetActive(m_bValue);
        }
        if (m_bValue)
        {
            // setDef runs 0.1 s later and focuses m_Confirm after the panel has been activated.
            Invoke("setDef",0.1f);
            if (UI_GamePanel.Instance)
            {
                UI_GamePanel.Instance.m_CanCounting = false;
            }
        }
        else
        {
            if (UI_GamePanel.Instance)
            {
                UI_GamePanel.Instance.m_CanCounting = true;
            }
        }
    
    }
    void setDef() 
    {
        UICamera.selectedObject = m_Confirm ;
    }
}
