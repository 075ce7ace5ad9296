/*
 * Stage selection. Each StageItem takes its stage id from its GameObject name. On click it either
 * opens the Tilitips popup when SP is low or used up, or records the stage and switches to the
 * GamePlay scene. UI_stageselect shows the kind's sprite and fills each item with its correct/max
 * count, lock state and stars. It animates newly earned stars and a first unlock, and keeps the SP
 * labels current through GameControl's RefreshSPHandle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageItem : MonoBehaviour {
	public int m_stageID;
	public GameObject m_lockGameobject;

	public UISprite[] m_GameStartList;

	public UILabel m_label;

	/// <summary>
	/// Click gate; each click closes it for 3 seconds, and so does a star animation.
	/// </summary>
	public bool m_canPress;
	

	void Awake(){
		SetDefaults();
	}

	public void OnClick(){
		if(m_canPress){
			// The gate closes even when the stage turns out to be locked.
			DelayCanpress(3f);
			if(m_lockGameobject.activeSelf){
				return;
			}
			Hero.Myhero.m_CurrentStage = m_stageID;
			

			// SP above 0 but below the stage's GetMaxStage value opens Tilitips with enter
			// enabled; SP of 0 or below opens it with enter disabled. Both remember the focused
			// button and the tried stage, and only SP at or above that value starts the game.
			if(Hero.Myhero.m_SP > 0 && Hero.Myhero.m_SP < GetMaxStage(Hero.Myhero.m_CurrentStage) ){
				UI_Tilitips.Instance.m_tilienter.m_EnterType = 0;
				UI_Tilitips.Instance.m_tilienter.SetEnable(true);
				if(UI_Tilitips.Instance){
					Hero.Myhero.m_lastBtn = UICamera.selectedObject;
					UI_Tilitips.Instance.SetShow(true,true);
					UI_Tilitips.Instance.m_TryStageID = m_stageID;
				}
				return;
			} else if(Hero.Myhero.m_SP <= 0){
				UI_Tilitips.Instance.m_tilienter.m_EnterType = 0;
				UI_Tilitips.Instance.m_tilienter.SetEnable(false);
				if(UI_Tilitips.Instance){
					Hero.Myhero.m_lastBtn = UICamera.selectedObject;
					UI_Tilitips.Instance.SetShow(true,true);
					UI_Tilitips.Instance.m_TryStageID = m_stageID;
				}
				return;
			}

			// UI_stageselect.setDef later uses this to refocus the item.
			Hero.Myhero.m_SelectedStage = m_stageID;
			UISwitchScene.Instance.ScaleDown("GamePlay");
		}
		
	}
	/// <summary>
	/// Maps stage 0 to 9 to its StaticDate constant; any other index returns 0, so any positive SP
	/// goes straight to the game.
	/// </summary>
	int GetMaxStage(int m_index){
		int m_stageMaxNum = 0;
		switch(m_index){
			case 0:
				m_stageMaxNum = StaticDate.m_MaxStage_0;
				break;
			case 1:
				m_stageMaxNum = StaticDate.m_MaxStage_1;
				break;
			case 2:
				m_stageMaxNum = StaticDate.m_MaxStage_2;
				break;
			case 3:
				m_stageMaxNum = StaticDate.m_MaxStage_3;
				break;
			case 4:
				m_stageMaxNum = StaticDate.m_MaxStage_4;
				break;
			case 5:
				m_stageMaxNum = StaticDate.m_MaxStage_5;
				break;
			case 6:
				m_stageMaxNum = StaticDate.m_MaxStage_6;
				break;
			case 7:
				m_stageMaxNum = StaticDate.m_MaxStage_7;
				break;
			case 8:
				m_stageMaxNum = StaticDate.m_MaxStage_8;
				break;
			case 9:
				m_stageMaxNum = StaticDate.m_MaxStage_9;
				break;

		}
		return m_stageMaxNum;
	}

	/// <summary>
	/// Closes the gate and reopens it after m_time seconds; if several calls are pending, the first
	/// RefreshCanpress to fire cancels the rest.
	/// </summary>
	public void DelayCanpress(float m_time = 3f){
		m_canPress = false;
		Invoke("RefreshCanpress",m_time);
	}

	void RefreshCanpress(){
		CancelInvoke("RefreshCanpress");
		m_canPress = true;
	}
	void SetDefaults(){
		m_canPress = true;
		if(gameObject.name == "A"){
			m_stageID = 0;
		}else if(gameObject.name == "B"){
			m_stageID = 1;
		}else if(gameObject.name == "C"){
			m_stageID = 2;
		}else if(gameObject.name == "D"){
			m_stageID = 3;
		}else if(gameObject.name == "E"){
			m_stageID = 4;
		}else if(gameObject.name == "F"){
			m_stageID = 5;
		}else if(gameObject.name == "G"){
			m_stageID = 6;
		}else if(gameObject.name == "H"){
			m_stageID = 7;
		}else if(gameObject.name == "I"){
			m_stageID = 8;
		}else{
			m_stageID = 9;
		}
	}

	public void DisableStars(){
		for(int i = 0;i<m_GameStartList.Length;i++){
			m_GameStartList[i].enabled = false;
		}
	}

}

public class UI_stageselect : MonoBehaviour {

	public static UI_stageselect Instance;
	public GameObject m_UIroot;
	
	public UISprite m_TixingSprite;
	public GameObject m_SPCountGO;
	public UILabel m_lb_SPCD;
	public UILabel m_lb_SP;

	public StageItem[] m_StageItemList;

	public bool m_IsShow{get;set;}

	public GameObject m_unlockEffect;
	/// <summary>
	/// Lock object of the stage waiting for its unlock effect; set in SetDates.
	/// </summary>
	private GameObject m_ToBeUnlock;

	public GameObject m_StarEffect;

	/// <summary>
	/// True when SetDates started at least one star animation.
	/// </summary>
	private bool m_haveStars;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// SP is checked before the labels are filled; RefreshSPdate then follows later changes.
		GameControl.Instance.CheckSP();
		RefreshSPdate();
		GameControl.Instance.RefreshSPHandle += RefreshSPdate;
	}

	void OnDestroy(){
		GameControl.Instance.RefreshSPHandle -= RefreshSPdate;
	}

	public void RefreshSPdate(){
		m_lb_SP.text = Hero.Myhero.m_SP.ToString();
		m_lb_SPCD.text = GameControl.Instance.SetSPCDData(Hero.Myhero.m_SPCD);
		CheckSP();
	}

	public void CheckSP(){
		// The SP countdown shows only while SP is below StaticDate.m_DefaultSP.
		if(Hero.Myhero.m_SP<StaticDate.m_DefaultSP){
			m_SPCountGO.SetActive(true);
		}else{
			m_SPCountGO.SetActive(false);
		}
	}

	public void SetShow(bool m_bValue){
		if(m_UIroot.activeSelf!=m_bValue){
			m_UIroot.SetActive(m_bValue);
		}
		if (m_bValue) {
			m_IsShow = true;
			// Focus is restored after 0.1 s through setDef.
			Invoke("setDef",0.1f);

			SetTixing(Hero.Myhero.m_TixingToStart);
			//解锁新的对鼓面提示

			if(Hero.Myhero.m_isUnlockNew){
				// The new-unlock tip shows 2.5 s later for kinds before History, and for History
				// only when m_HaveReminded is 1.
				if(Hero.Myhero.m_TixingToStart < StaticDate.m_TixingType.History){
					StartCoroutine(_unlockTip());
				}else if(Hero.Myhero.m_TixingToStart == StaticDate.m_TixingType.History && Hero.Myhero.m_HaveReminded==1){
					StartCoroutine(_unlockTip());
				}
			}
		} else {
			m_IsShow = false;
		}
	}

	public void SetTixing(StaticDate.m_TixingType m_tixing){
		m_TixingSprite.spriteName = "Question_"+((int)m_tixing).ToString();
		Vector3 m_vt = m_TixingSprite.transform.localScale;
		m_TixingSprite.MakePixelPerfect();
		m_TixingSprite.transform.localScale = m_vt;

		SetDates((int)m_tixing);
	}

	public void SetDates(int m_tixing){
		m_haveStars = false;
		foreach(StageItem m_item in m_StageItemList){
			m_item.DisableStars();
			// k is the current result and l the earlier one, both indexed by
			// Hero.Myhero.m_TixingToStart; the lock checks use the m_tixing argument.
			stageitemdata k = Hero.Myhero.m_StarNumList[(int)Hero.Myhero.m_TixingToStart][m_item.m_stageID];
			stageitemdata l = Hero.Myhero._lastStarNumList[(int)Hero.Myhero.m_TixingToStart][m_item.m_stageID];
			m_item.m_label.text = k.questionCorrectNum+"/"+k.questionMaxNum;

			// The stage equal to the unlock level is handled once: its lock object is left as is
			// and, unless the level is 0, setUnlock hides it with an effect after 2.5 s; the flag
			// is then cleared.
			if(Hero.Myhero.m_StageUnlockLV[m_tixing] == m_item.m_stageID && Hero.Myhero.m_isFirstUnlockStage){
				m_ToBeUnlock = m_item.m_lockGameobject;
				if(Hero.Myhero.m_StageUnlockLV[m_tixing]!=0){
					Invoke("setUnlock",2.5f);
				}
				Hero.Myhero.m_isFirstUnlockStage = false;
			}else if(Hero.Myhero.m_StageUnlockLV[m_tixing] >= m_item.m_stageID){
				m_item.m_lockGameobject.SetActive(false);
				if(k.starNum>0){
					for(int i = 0;i<k.starNum;i++){
						// Stars already counted in l appear at once; each newer star i animates
						// after i*0.6 s. With l=1 and k=3, star 0 shows now, star 1 at 0.6 s and
						// star 2 at 1.2 s.
						if(i>=l.starNum){
							object[] m_message = new object[3];
							m_message[0] = m_item.m_GameStartList[i];
							m_message[1] = i;
							m_haveStars = true;
							StartCoroutine(playStar(m_message));
						}else{
							m_item.m_GameStartList[i].enabled = true;
						}
						
					}					
				}
			}else{
				m_item.m_lockGameobject.SetActive(true);
			}
		}
		// While stars play, every item's click gate is closed for 3 s.
		if(m_haveStars){
			foreach(StageItem m_item in m_StageItemList){
				m_item.DelayCanpress(3f);
			}			
		}
		// Called only after every item has compared k with l.
		Hero.Myhero.ini_lastStar();
	}

	void setUnlock(){
		CancelInvoke("setUnlock");
		GameObject m_effect_unlock = (GameObject)Instantiate(m_unlockEffect,m_ToBeUnlock.transform.position,Quaternion.identity);
		m_effect_unlock.transform.localScale = Vector3.one;
		m_ToBeUnlock.SetActive(false);
		GameSounds.Instance.PlaySound ("SE_1040", false, 0);
	}

	IEnumerator playStar(object[] message){
		// message[0] is the star sprite and message[1] its index, which sets the delay; message[2]
		// is not read.
		UISprite m_star = message[0] as UISprite;
		int m_time = (int)message[1];
		yield return new WaitForSeconds(m_time*0.6f);
		m_star.enabled = true;
		GameObject m_effect_star = (GameObject)Instantiate(m_StarEffect,m_star.transform.position,Quaternion.identity);
		m_effect_star.transform.localScale = Vector3.one;
		GameSounds.Instance.PlaySound ("SE_1014", false, 0);
	}

	IEnumerator _unlockTip(){
		yield return new WaitForSeconds (2.5f);
		Hero.Myhero.m_lastBtn = UICamera.selectedObject;
		UI_unlocktips.Instance.SetShow(true);
	}

	void setDef(){
		// Indexes the item array by stage id, so the items must be ordered by stage.
		UICamera.selectedObject = m_StageItemList[Hero.Myhero.m_SelectedStage].gameObject;
	}
}
