/*
 * m_EnterType chooses the destination. A positive value flags the stage display and loads
 * GameMain. Otherwise it loads GamePlay with the stage id held by UI_Tilitips.
 */
using UnityEngine;

public class Btn_tiliEnter : MonoBehaviour {

	public int m_EnterType;
	
	/// <summary>
	/// Starts false, so clicks do nothing until SetEnable(true) runs. SetEnable(false) also greys
	/// the visuals and turns off the collider.
	/// </summary>
	bool m_canPress{get;set;}

	public UISprite m_background;
	public UILabel m_label;
	public BoxCollider m_collider;
	
	public void OnClick()
	{
		if(!m_canPress){return;}
		if(m_EnterType > 0)
		{
			Hero.Myhero.m_ShowStage = 1;
			UISwitchScene.Instance.ScaleDown("GameMain");
		}
		else
		{
			Hero.Myhero.m_SelectedStage = UI_Tilitips.Instance.m_TryStageID;
			UISwitchScene.Instance.ScaleDown("GamePlay");
		}
	}

	public void SetEnable(bool m_b)
	{
		if(m_b)
		{
			m_canPress = true;
			m_background.color = Color.white;
			m_label.color = Color.white;
			m_collider.enabled = true;
		}
		else
		{
			m_canPress = false;
			m_background.color = Color.grey;
			m_label.color = Color.grey;
			m_collider.enabled = false;
		}
	}
}
