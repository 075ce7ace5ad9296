/*
 * Buttons on the unlock tips panel. state only hides the panel. go advances the start type by one,
 * flags a return and a newly unlocked type, switches to the type panel and hides the tips.
 */
using UnityEngine;

public class Btn_unlockTips : MonoBehaviour {
	public enum exitstype{state,go,};
	public exitstype m_type;

	bool m_canPress;
	// Use this for initialization
	void Start () {
		m_canPress = true;
		Hero.Myhero.m_isUnlockNewType = false;
	}

	public void OnClick()
	{
		if(m_canPress)
		{
			m_canPress = false;
			// Locks the button for two seconds to block repeated clicks.
			Invoke("Return_canpress",2.0f);
			switch(m_type)
			{
			case exitstype.state:
				UI_unlocktips.Instance.SetShow(false);
				break;
			case exitstype.go:
				Hero.Myhero.m_TixingToStart = Hero.Myhero.m_TixingToStart + 1;
				Hero.Myhero.m_isReturn = true;
				GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_TixingPanel,false);
				Hero.Myhero.m_isUnlockNewType = true;
				UI_unlocktips.Instance.SetShow(false);

				break;

			}
			if(GameSounds.Instance)
			{
				GameSounds.Instance.PauseBGM(false);
			}
		}
	}

	void Return_canpress()
	{
		CancelInvoke("Return_canpress");
		m_canPress = true;
	}
}
