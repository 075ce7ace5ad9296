/*
 * Handles backing out of a screen: a click marks UI_TixingPanel for re-initialisation and hides it
 * through GameUIControl. While the stage selection shows, Escape closes the first open popup in a
 * fixed order, or else acts as the click.
 */
using UnityEngine;

public class Btn_returnTixing : MonoBehaviour {

	bool m_check_once;

	// Use this for initialization
	void Start () {
		m_check_once = true;
	}

	public void OnClick(){
		if(UI_TixingPanel.Instance){
			UI_TixingPanel.Instance.m_ifIni = true;
		}
		GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_TixingPanel,false);
	}
	// Update is called once per frame
	void Update () {
		if(UI_stageselect.Instance && UI_stageselect.Instance.m_IsShow){
			// m_check_once allows one Escape per 0.1 s and Reset_tixing re-arms it; setDef then
			// gives focus back to the button saved in Hero.Myhero.m_lastBtn.
			if(Input.GetKeyDown(KeyCode.Escape) && m_check_once){
				m_check_once = false;
				Invoke("Reset_tixing",0.1f);
				if(UI_Exit.Instance.m_UIroot.activeSelf){
					UI_Exit.Instance.SetShow(false);
					Invoke("setDef",0.1f);
				}else if(UI_TipsOK.Instance.m_UIroot.activeSelf){
					UI_TipsOK.Instance.SetShow(false);
					// Closing these tips also closes an open pause panel.
					if(UI_pause.Instance.m_IsShow){
						UI_pause.Instance.SetShow(false);
					}
					Invoke("setDef",0.1f);
				}else if(UI_buytips_bratelix.Instance.m_UIroot.activeSelf){
					UI_buytips_bratelix.Instance.SetShow(false);
					Invoke("setDef",0.1f);
				}else if(UI_pause.Instance.m_IsShow){
					UI_pause.Instance.SetShow(false);
					Invoke("setDef",0.1f);
				}else if(UI_Tilitips.Instance.m_UIroot.activeSelf){
					UI_Tilitips.Instance.SetShow(false,true);
					Invoke("setDef",0.1f);
				}else if(UI_unlocktips.Instance.m_UIroot.activeSelf){
					UI_unlocktips.Instance.SetShow(false);
					Invoke("setDef",0.1f);
				}else{
					OnClick();
				}
			}
		}
	}

	void Reset_tixing(){
		m_check_once=  true;
	}

	void setDef(){
		UICamera.selectedObject = Hero.Myhero.m_lastBtn;
	}
		
}
