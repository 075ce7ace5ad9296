/*
 * Hides the buy-tips panel and returns focus to the stored button when one exists.
 */
using UnityEngine;

public class GetlibaoConfirm : MonoBehaviour {

	public void confirmGet()
	{
		
		UI_buytips_bratelix.Instance.SetShow(false);
		if(Hero. Myhero.m_lastBtn)
		{
			UICamera.selectedObject = Hero.Myhero.m_lastBtn;
		}
	}
}
