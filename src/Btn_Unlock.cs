/*
 * Asks for confirmation first. On confirm it unlocks the index copied from m_chooseQues in Awake,
 * saves the hero, hides that lock sprite and makes the index the start type.
 */
using UnityEngine;

public class Btn_Unlock : MonoBehaviour {
	public Btn_ChooseQues m_chooseQues;

	int m_index;
	void Awake()
	{
		m_index = m_chooseQues.m_index;
	}

	public void OnClick () {
		// Stores the selected object, because the message box restores focus to it when it closes.
		Hero.Myhero.m_lastBtn = UICamera.selectedObject;
		UI_MessageBox.Instance.MessageBox(StringsConfig.Instance.GetString("lbl_unlock_confirm"), Confirm);
	}


	void Confirm(bool m_bvalue)
	{
		if(m_bvalue)
		{
			if(!Hero.Myhero._isUnLock(m_index))
			{
				Hero.Myhero.UnLock(m_index);
			}
			Hero.Myhero.save();
			UI_TixingPanel.Instance.m_LockSprite[m_index].SetActive(false);
			Hero.Myhero.m_TixingToStart = (StaticDate.m_TixingType)m_index;
			UI_TixingPanel.Instance.m_ifIni = false;
		}
		Hero.Myhero.m_isUnlockNew = false;
	}
}
