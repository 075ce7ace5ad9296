/*
 * Opens or closes the tips-OK panel. Opening remembers the selected object. Closing restores it
 * and hides the pause panel if that panel is showing.
 */
using UnityEngine;

public class Btn_tipsok : MonoBehaviour {
	public enum m_tipsType{open,close,};
	public m_tipsType m_type;
	public void OnClick () {
		switch(m_type)
		{
		case m_tipsType.close:
			UI_TipsOK.Instance.SetShow(false);
			UICamera.selectedObject = Hero.Myhero.m_lastBtn;
			if(UI_pause.Instance.m_IsShow)
			{
				UI_pause.Instance.SetShow(false);
			}
			break;
		case m_tipsType.open:
			Hero.Myhero.m_lastBtn= UICamera.selectedObject;
			UI_TipsOK.Instance.SetShow(true);
			break;

		}
	}
}
