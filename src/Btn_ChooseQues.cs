/*
 * Handles a choice button. An unlocked m_index becomes the hero's start type and the button
 * switches to stage select. Otherwise the click goes to each child Btn_Unlock.
 */
using UnityEngine;

public class Btn_ChooseQues : MonoBehaviour {

	public int m_index;
	public bool m_canPress{get;set;}
	void Start()
	{
		m_canPress = true;
	}
	public void OnClick()
	{



		if(m_canPress)
		{
			m_canPress = false;
			// Further clicks are ignored for one second until ReturnCanpress re-arms the button.
			Invoke("ReturnCanpress", 1.0f);
			if(_isUnLock(m_index))
			{
				GameSounds.Instance.PlaySound("SE_1002",false,0.0f,1.0f,1.0f);

				Hero.Myhero.m_TixingToStart = (StaticDate.m_TixingType)m_index;
				GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_stageselect,false);
			}
			else
			{
				Btn_Unlock[] m_unlocks = gameObject.GetComponentsInChildren<Btn_Unlock>();

				if(m_unlocks.Length > 0)
				{
					foreach(Btn_Unlock m_unlock in m_unlocks)
					{
						m_unlock.OnClick();
					}
				}


			}
		}
	}
	
	void ReturnCanpress()
	{
		CancelInvoke("ReturnCanpress");
		m_canPress = true;
	}
	
	bool _isUnLock(int index)
	{
		for(int i=0;i<Hero.Myhero.m_TixingUnlockLV.Length;i++)
		{
			// Each character is read as a digit, so '3' minus '0' matches index 3.
			if(Hero.Myhero.m_TixingUnlockLV[i]- '0' == index) {return true;}
		}
		return false;
	}
}
