/*
 * Buy entry that purchases m_itemID through the hero and returns focus to the last stored button.
 * When the game panel reports time up, it also calls SetCDtime.
 */
using UnityEngine;

public class BuytipsItem : MonoBehaviour {

	public int m_itemID;
	public UISprite m_icon;
	public UILabel m_itemNum;
	public UILabel m_itemPrice;
	bool m_canPress;
	
	// Use this for initialization
	void Start () {
		m_canPress = true;
	}
	public void Buy()
	{

		if(m_canPress)
		{
			m_canPress = false;
			// Repeat purchases within one second are ignored.
			Invoke("Return_canPress", 1.0f);
			Hero.Myhero.BuyItem(m_itemID);
			UICamera.selectedObject = Hero.Myhero.m_lastBtn;
			if(UI_GamePanel.Instance && UI_GamePanel.Instance.m_isTimeUp)
			{
				UI_GamePanel.Instance.SetCDtime();
			}
		}
	}

	void Return_canPress()
	{
		CancelInvoke("Return_canPress");
		m_canPress = true;
	}
	void setDef()
	{
		UICamera.selectedObject = Hero.Myhero.m_lastBtn;
	}
}
