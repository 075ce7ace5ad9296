/*
 * Passes a button click to the pause window object by SendMessage; the handler name depends on the
 * type set in the inspector.
 */
using UnityEngine;

public class VolumeButton : MonoBehaviour {

    public GameObject m_PauseWin;
    public enum BtnType
    {
        CloseWin,
        StopBGM,
        StartBGM,
        StopClip,
        StartClip,
        ReturnMain,
        OpenTip,
    }
    public BtnType type;
	void Awake () {
        
	}

    public void OnClick()
    {
        switch (type)
        { 
            case BtnType.CloseWin:
                // Close already restores Hero.m_lastBtn; setDef sets it again 0.1 s later, after
                // the window has reacted.
                m_PauseWin.SendMessage("Close");
                Invoke("setDef", 0.1f); 
                break;
            case BtnType.StartBGM:
                m_PauseWin.SendMessage("BGM_ON");
                break;
            case BtnType.StopBGM:
                m_PauseWin.SendMessage("BGM_OFF");
                break;
            case BtnType.StartClip:
                m_PauseWin.SendMessage("Volume_ON");
                break;
            case BtnType.StopClip:
                m_PauseWin.SendMessage("Volume_OFF");
                break;
            case BtnType.ReturnMain:
                m_PauseWin.SendMessage("ReturnMain");
                // Set on the shared Hero after the ReturnMain handler has started the switch to
                // GameMain.
                Hero.Myhero.m_isReturn = true;
                break;
            case BtnType.OpenTip:
                m_PauseWin.SendMessage("OpenTip");
                break;
        }
    }
    void setDef()
    {
        UICamera.selectedObject = Hero.Myhero.m_lastBtn;
    }
}
