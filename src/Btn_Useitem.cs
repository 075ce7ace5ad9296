/*
 * Handles the item button, pressed by click or by the Menu or B key. With stamina at zero or below
 * it opens the stamina tips panel. Otherwise it spends one item to make the game panel check every
 * correct answer. A one-second cooldown blocks repeat presses, and the panel's m_canUseitem flag
 * is cleared after a successful use.
 */
using UnityEngine;

public class Btn_Useitem : MonoBehaviour {
	UI_GamePanel m_tempInstance;
	/// <summary>
	/// Cooldown gate: false from a press that passes the stamina check until Return_canPress runs
	/// one second later.
	/// </summary>
	bool m_canPress;
	// Use this for initialization
	void Start () {
		m_canPress=true;
		m_tempInstance = UI_GamePanel.Instance;
	}
	
	public void OnClick()
	{
		if(m_canPress)
		{
			// This branch returns before the cooldown starts, so it can run again on every press.
			if(Hero.Myhero.m_SP<=0)
			{
				UI_Tilitips.Instance.m_tilienter.m_EnterType =1;
				UI_Tilitips.Instance.m_tilienter.SetEnable(true);
				
				if(UI_Tilitips.Instance)
				{
					Hero.Myhero.m_lastBtn = UICamera.selectedObject;
					UI_Tilitips.Instance.SetShow(true,false);
				}
				return ;
			}
			
			m_canPress = false;
			Invoke("Return_canPress",1f);
			
			
			UI_help tempHelpInstance = UI_help.Instance;
			if(tempHelpInstance&&tempHelpInstance.m_UIroot.activeSelf){
				tempHelpInstance.SetShow(false);
			}
			
			if(m_tempInstance.m_canUseitem&&m_tempInstance.m_canpress){
				if(Hero.Myhero.m_itemNum>0){

					// Doubles the item sprite's scale over 0.2 seconds; sizeBack scales it back to
					// one after the same delay.
					TweenScale.Begin(m_tempInstance.m_ItemSprite,0.2f,Vector3.one*2);
					Invoke("sizeBack",0.2f);
					Hero.Myhero.m_itemNum--;
					if(PhotonGame.Instance){
						PhotonGame.Instance.Update_TongjiDaoju((int)Hero.Myhero.m_TixingToStart,Hero.Myhero.m_CurrentStage,1);
					}
					if(Hero.Myhero.m_UsedHelp!=1)
					{
						Hero.Myhero.m_UsedHelp =1;
					}
					
					// Each answer with a positive m_Correctindex goes to CheckCorrect with true as
					// the last argument.
					for(int i=0;i<m_tempInstance.m_QuestionItemList.Length;i++){
						if(m_tempInstance.m_QuestionItemList[i].m_Correctindex>0){//正确答案
							//调用这个函数
							m_tempInstance.CheckCorrect(m_tempInstance.m_QuestionItemList[i].m_itemid,m_tempInstance.m_QuestionItemList[i].m_Correctindex,true);
						}
					}
				}else{
					
					// With no items left the tips panel opens and the method returns, leaving
					// m_canUseitem unchanged.
					if(UI_Tilitips.Instance)
					{
						Hero.Myhero.m_lastBtn = UICamera.selectedObject;
						UI_Tilitips.Instance.SetShow(true,false);
					}
					return;
				}
				m_tempInstance.m_canUseitem = false;
				
			}
		}
	}
	
	void Return_canPress(){
		CancelInvoke("Return_canPress");
		m_canPress = true;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Menu)||Input.GetKeyDown(KeyCode.B))
			OnClick();
	}
	
	void sizeBack()
	{
		TweenScale.Begin(m_tempInstance.m_ItemSprite,0.2f,Vector3.one);
	}
}
