/*
 * Handles both buttons of the exit dialog. Confirming sends a quit request when the network object
 * exists, saves the hero and quits. Cancelling hides the dialog and gives input focus back.
 */
using UnityEngine;

public class Btn_exits : MonoBehaviour {
    public enum exitstype
    { 
        yes=0,
        no ,
        
    }

    public exitstype m_type;
    public void OnClick() 
    {
        switch (m_type)
        {
            case exitstype.yes:
                if (PhotonGame.Instance)
                    PhotonGame.Instance.Request_QuitGame();
                // save
                Hero.Myhero.save();
                Application.Quit();

                break;
            case exitstype.no:
                UI_Exit.Instance.SetShow(false);
                GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_TixingPanel, false);
                // Focus returns to the button stored in m_lastBtn, which is set when the gift
                // panel opens.
                if (Hero.Myhero.m_lastBtn != null)
                {
                    UICamera.selectedObject = Hero.Myhero.m_lastBtn;
                }
                break;
            
        }
    }
}
