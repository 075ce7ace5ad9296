/*
 * Runs one quiz round. SetTixing builds a pool of question records from the chosen kind's config
 * and a list of ids for the current stage. Each question is then drawn at random, removed from
 * that list and shown with its answers shuffled over four QuestionItem slots. A countdown ticks
 * once per second; an answer or a time-out spends one SP, or opens the Tilitips popup when none is
 * left. One second later RefreshQuestion plays the out animation, and RefreshQuestion2 shows the
 * next question a second after that. When the list is empty, GameOver saves the score and loads
 * the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_GamePanel : MonoBehaviour {

	public static UI_GamePanel Instance;
	public GameObject m_UIroot;

	public UILabel m_Questions;
	public UISprite m_TixingSprite;
	public UISprite m_PersonSprite;
	public UISprite m_PersonName;
	public UILabel m_CDtime;

	public GameObject m_DialogOB;
	public UISprite m_dialogSprite;

	/// <summary>
	/// Seconds left on the current question; set to 19 and counted down by SetCDtime.
	/// </summary>
	public int m_CDcount{ get; set;}


	public UILabel m_SPcount;
	public UILabel m_ItemCount;
	public GameObject m_ItemSprite;
	public UILabel m_QuestionDone;

	/// <summary>
	/// Ids of this stage's questions not yet shown; SetQuestion removes each id as it is shown, so
	/// the count drives both the progress label and the end of the round.
	/// </summary>
	public List<int> m_QuestionListNum = new List<int>();
	/// <summary>
	/// Every question of the chosen kind keyed by id, not only this stage's; SetQuestion reads the
	/// text and answers from it.
	/// </summary>
	public Dictionary<int,C_tempItem> TempConfigList = new Dictionary<int,C_tempItem>();

	/// <summary>
	/// Gate against double answers; cleared when an answer is taken or the time runs out and set
	/// again half a second after the next question is shown.
	/// </summary>
	public bool m_canpress{get;set;}
	/// <summary>
	/// False at the start; ReturnCanpress sets it true once a question becomes answerable.
	/// </summary>
	public bool m_canUseitem{get;set;}
	public bool m_gameover{get;set;}
	/// <summary>
	/// Correct answers this round, handed to Hero.Myhero.CalculateBeforeSave in GameOver.
	/// </summary>
	public int m_CurrentCorrectNum{get;set;}

	public QuestionItem[] m_QuestionItemList;

	/// <summary>
	/// While false, SetCDtime returns without ticking; UI_help clears it while the help is shown.
	/// </summary>
	public bool m_CanCounting{get;set;}

	/// <summary>
	/// Size of the stage's id list when the round was set up, used as the denominator of the
	/// progress label.
	/// </summary>
	public int m_MaxQuestionDone{ get; set; }

	public Animator m_animator;

	/// <summary>
	/// Set when time ran out with no SP left.
	/// </summary>
	public bool m_isTimeUp;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		RefreshSP();
		GameControl.Instance.RefreshSPHandle += RefreshSP;
		// Order matters: StartSet opens the answer gate, and SetTixing must fill the id list
		// before StartQuestion draws from it.
		StartSet();
		SetTixing(Hero.Myhero.m_TixingToStart);
		SetShow(true);
		StartQuestion();

		m_isTimeUp = false;
	}

	void StartSet(){ //游戏开始时对一些参数重置
		m_CanCounting = true;
		m_canpress = true;
		m_gameover = false;
		m_canUseitem = false;
	}

	void OnDestroy(){
		// Unsubscribes so GameControl no longer calls RefreshSP on this destroyed panel.
		GameControl.Instance.RefreshSPHandle -= RefreshSP;
	}

	void StartQuestion(){
		DisableCheck();
		// Picks a random position in the id list (the int overload of Random.Range excludes the
		// upper bound), then turns it into the question id.
		int k = Random.Range(0,m_QuestionListNum.Count);
		k = m_QuestionListNum[k];
		// Starts at 19: the first SetCDtime call, after 0.0001 s, makes it 18 and shows that. Each
		// second then takes one off until 0 is shown, and the call after that, about 19 s in,
		// times the question out.
		m_CDcount = 20-1;
		InvokeRepeating("SetCDtime",0.0001f,1f);
		SetQuestion(k);

	}

	void RefreshQuestion(){ //当前问题已回答 进入下一个问题
		
		// Both the pending refresh and the countdown are stopped, so a late tick cannot time out
		// the next question.
		CancelInvoke("RefreshQuestion");
		CancelInvoke("SetCDtime");
		// The list is empty once the last question was shown, so the round ends instead of drawing
		// again.
		if(m_QuestionListNum.Count<=0){
			GameOver();
			return;
		}

		if (m_animator!=null) {
			m_animator.SetTrigger("out");
		}

		// Leaves one second for the out animation before the next question is drawn.
		Invoke ("RefreshQuestion2", 1f);
	}

	public void RefreshQuestion2(){
		CancelInvoke ("RefreshQuestion2");
		DisableCheck();
		int k = Random.Range(0,m_QuestionListNum.Count);
		k = m_QuestionListNum[k];
		m_CDcount = 20-1;
		InvokeRepeating("SetCDtime",0.0001f,1f);
		SetQuestion(k);
		UICamera.selectedObject = m_QuestionItemList[0].gameObject;
	}

	public void SetShow(bool m_bValue){
		if(m_UIroot.activeSelf!=m_bValue){
			m_UIroot.SetActive(m_bValue);
		}
		
		if(m_bValue){
			UICamera.selectedObject = m_QuestionItemList[0].gameObject;
		}else{

		}
		
	}

	/// <summary>
	/// Returns all slots to their unanswered look and clears their correct marks before new answers
	/// are dealt.
	/// </summary>
	public void DisableCheck(){
		foreach(QuestionItem m_item in m_QuestionItemList){
			m_item.transform.localScale = Vector3.one;
			m_item.m_background.spriteName = "normal";
			m_item.m_checksprite.enabled = false;
			m_item.m_label.color = Color.black;
			m_item.m_Correctindex = 0;
		}
	}
	/// <summary>
	/// m_checkID above 0 counts as correct. The m_canpress gate is closed first, so further presses
	/// on the same question are ignored until ReturnCanpress runs after the next question is set.
	/// </summary>
	public void CheckCorrect(int m_itemid,int m_checkID,bool m_isUseItem=false){
		if(!m_canpress){
			return;
		}
		m_canpress = false;

		// Each answer costs one SP. With none left, the answer is dropped and the Tilitips popup
		// opens with enter type 1, leaving m_canpress false.
		if (Hero.Myhero.m_SP>0) {
			Hero.Myhero.m_SP--;
			if(PhotonGame.Instance){
				PhotonGame.Instance.Update_TongjiTili((int)Hero.Myhero.m_TixingToStart,Hero.Myhero.m_CurrentStage,1);
			}
			RefreshSP();
		} else {
			UI_Tilitips.Instance.m_tilienter.m_EnterType = 1;
			UI_Tilitips.Instance.m_tilienter.SetEnable(true);
			if(UI_Tilitips.Instance){
				UI_Tilitips.Instance.SetShow(true,false);
			}
			return;
		}

		bool m_finalquestion = false;
		// SetQuestion already removed the shown id, so an empty list means this was the last
		// question, and the dialog shows done instead of correct or wrong.
		if (m_QuestionListNum.Count==0) {
			m_finalquestion = true;

		}
		if (!m_finalquestion) {
			if(m_checkID>0){
				m_CurrentCorrectNum++;
				m_QuestionItemList[m_itemid].m_background.spriteName = "correct";
				m_QuestionItemList[m_itemid].m_checksprite.spriteName = "yes";
				m_QuestionItemList[m_itemid].m_label.color = Color.white;
				m_dialogSprite.spriteName = "correct";
				if (m_isUseItem) {
					GameSounds.Instance.PlaySound ("SE_1011", false, 0);
				} else {
					GameSounds.Instance.PlaySound ("SE_1018", false, 0);
				}
				// communtity speak
				if(m_QuestionListNum.Count % 3 ==0){
					// Voice on a correct answer plays only when the remaining count is a multiple
					// of 3; with 9 questions it plays after the 3rd, 6th and 9th (6, 3 and 0
					// left).
					PlayHumenSoundbyTixing(Hero.Myhero.m_TixingToStart,true);
				}
				
			}else{
				m_QuestionItemList[m_itemid].m_background.spriteName = "wrong";
				m_QuestionItemList[m_itemid].m_checksprite.spriteName = "no";
				m_dialogSprite.spriteName = "wrong";
				GameSounds.Instance.PlaySound ("SE_1019", false, 0);
				PlayHumenSoundbyTixing(Hero.Myhero.m_TixingToStart);
			}
		} else {
			m_dialogSprite.spriteName = "done";
			if(m_checkID>0){
				m_CurrentCorrectNum++;
				m_QuestionItemList[m_itemid].m_background.spriteName = "correct";
				m_QuestionItemList[m_itemid].m_checksprite.spriteName = "yes";
				m_QuestionItemList[m_itemid].m_label.color = Color.white;
				GameSounds.Instance.PlaySound ("SE_1018", false, 0);
				if(m_QuestionListNum.Count % 3 ==0){
					PlayHumenSoundbyTixing(Hero.Myhero.m_TixingToStart,true);
				}
			}else{
				m_QuestionItemList[m_itemid].m_background.spriteName = "wrong";
				m_QuestionItemList[m_itemid].m_checksprite.spriteName = "no";
				GameSounds.Instance.PlaySound ("SE_1019", false, 0);
				PlayHumenSoundbyTixing(Hero.Myhero.m_TixingToStart);
			}
		}



		m_DialogOB.SetActive(true);
		m_QuestionItemList[m_itemid].m_checksprite.enabled =  true;
		// The chosen slot grows by 6% and the countdown stops; after one second RefreshQuestion
		// moves on.
		m_QuestionItemList[m_itemid].transform.localScale = Vector3.one * 1.06f;
		CancelInvoke("SetCDtime");
		Invoke("RefreshQuestion",1f);
	}



	public void SetTixing(StaticDate.m_TixingType m_tixing){
		// Sprite names are built from the enum's integer value.
		m_TixingSprite.spriteName = "Question_"+((int)m_tixing).ToString();
		// MakePixelPerfect changes the transform's scale, so the previous scale is saved and put
		// back.
		Vector3 m_vt = m_TixingSprite.transform.localScale;
		m_TixingSprite.MakePixelPerfect();
		m_TixingSprite.transform.localScale = m_vt;
		m_PersonSprite.spriteName = "NPC_"+((int)m_tixing).ToString();
		Vector3 m_vt2 = m_PersonSprite.transform.localScale;
		m_PersonSprite.MakePixelPerfect();
		m_PersonSprite.transform.localScale = m_vt2;
		m_PersonName.spriteName = "person_name_"+((int)m_tixing).ToString();

		// Pool, id list and score are cleared first, so a second call does not add duplicate keys.
		m_QuestionListNum.Clear();
		TempConfigList.Clear();
		m_CurrentCorrectNum = 0;
		switch(m_tixing){
			case StaticDate.m_TixingType.Encyclopedia:
			// Copies every record of this kind into the shared C_tempItem form; the Music, Enjoy
			// and History cases follow the same steps on their own configs.
			foreach(EncyclopediaConfigItem m_encycloItem in EncyclopediaConfig.Instance.EncyclopediaConfigList.Values){
				C_tempItem m_newTempItem = new C_tempItem();
				m_newTempItem.m_ID = m_encycloItem.m_ID;
				m_newTempItem.m_Question = m_encycloItem.m_Question;
				m_newTempItem.m_Correct = m_encycloItem.m_Correct;
				m_newTempItem.m_Wrong1 = m_encycloItem.m_Wrong1;
				m_newTempItem.m_Wrong2 = m_encycloItem.m_Wrong2;
				m_newTempItem.m_Wrong3 = m_encycloItem.m_Wrong3;
				TempConfigList.Add(m_newTempItem.m_ID,m_newTempItem);
			}

			foreach(int m_ID in EncyclopediaConfig.Instance.EncyclopediaConfigList.Keys){
				// Each stage owns a block of a thousand ids, from (s+1)*1000 up to (s+2)*1000-1;
				// stage 0 takes 1000 to 1999, stage 2 takes 3000 to 3999.
				if(m_ID>=(Hero.Myhero.m_CurrentStage+1)*1000 && m_ID< (Hero.Myhero.m_CurrentStage+2)*1000){
					m_QuestionListNum.Add(m_ID);
				}
			}
			break;
			case StaticDate.m_TixingType.Music:
			foreach(MusicConfigItem m_MusicItem in MusicConfig.Instance.MusicConfigList.Values){
				C_tempItem m_newTempItem = new C_tempItem();
				m_newTempItem.m_ID = m_MusicItem.m_ID;
				m_newTempItem.m_Question = m_MusicItem.m_Question;
				m_newTempItem.m_Correct = m_MusicItem.m_Correct;
				m_newTempItem.m_Wrong1 = m_MusicItem.m_Wrong1;
				m_newTempItem.m_Wrong2 = m_MusicItem.m_Wrong2;
				m_newTempItem.m_Wrong3 = m_MusicItem.m_Wrong3;
				TempConfigList.Add(m_newTempItem.m_ID,m_newTempItem);
			}
			
			foreach(int m_ID in MusicConfig.Instance.MusicConfigList.Keys){
				if(m_ID>=(Hero.Myhero.m_CurrentStage+1)*1000 && m_ID< (Hero.Myhero.m_CurrentStage+2)*1000){
					m_QuestionListNum.Add(m_ID);
				}
			}
			break;
			case StaticDate.m_TixingType.Enjoy:
			foreach(EnjoyConfigItem m_EnjoyItem in EnjoyConfig.Instance.EnjoyConfigList.Values){
				C_tempItem m_newTempItem = new C_tempItem();
				m_newTempItem.m_ID = m_EnjoyItem.m_ID;
				m_newTempItem.m_Question = m_EnjoyItem.m_Question;
				m_newTempItem.m_Correct = m_EnjoyItem.m_Correct;
				m_newTempItem.m_Wrong1 = m_EnjoyItem.m_Wrong1;
				m_newTempItem.m_Wrong2 = m_EnjoyItem.m_Wrong2;
				m_newTempItem.m_Wrong3 = m_EnjoyItem.m_Wrong3;
				TempConfigList.Add(m_newTempItem.m_ID,m_newTempItem);
			}
			
			foreach(int m_ID in EnjoyConfig.Instance.EnjoyConfigList.Keys){
				if(m_ID>=(Hero.Myhero.m_CurrentStage+1)*1000 && m_ID< (Hero.Myhero.m_CurrentStage+2)*1000){
					m_QuestionListNum.Add(m_ID);
				}
			}
			break;
			case StaticDate.m_TixingType.History:
			foreach(HistoryConfigItem m_EnjoyItem in HistoryConfig.Instance.HistoryConfigList.Values){
				C_tempItem m_newTempItem = new C_tempItem();
				m_newTempItem.m_ID = m_EnjoyItem.m_ID;
				m_newTempItem.m_Question = m_EnjoyItem.m_Question;
				m_newTempItem.m_Correct = m_EnjoyItem.m_Correct;
				m_newTempItem.m_Wrong1 = m_EnjoyItem.m_Wrong1;
				m_newTempItem.m_Wrong2 = m_EnjoyItem.m_Wrong2;
				m_newTempItem.m_Wrong3 = m_EnjoyItem.m_Wrong3;
				TempConfigList.Add(m_newTempItem.m_ID,m_newTempItem);
			}
			
			foreach(int m_ID in HistoryConfig.Instance.HistoryConfigList.Keys){
				if(m_ID>=(Hero.Myhero.m_CurrentStage+1)*1000 && m_ID< (Hero.Myhero.m_CurrentStage+2)*1000){
					m_QuestionListNum.Add(m_ID);
				}
			}
			break;
		}

		m_MaxQuestionDone = m_QuestionListNum.Count;
	}

	public void RefreshSP(){
		m_SPcount.text = Hero.Myhero.m_SP.ToString();
		m_ItemCount.text = Hero.Myhero.m_itemNum.ToString();
	}

	public void SetQuestion(int m_index){
		// An id not in the list is only logged; the 0.5 s re-arm below still runs.
		if(m_QuestionListNum.Contains(m_index)){
			// Fades the question text in from transparent white over half a second.
			m_Questions.color = new Color(1,1,1,0);
			TweenColor.Begin(m_Questions.gameObject,0.5f,new Color(1,1,1,1));
			m_Questions.text = TempConfigList[m_index].m_Question;
			m_DialogOB.SetActive(false);

			// Counts the question being shown, since its id is removed only later: with 10 in the
			// stage and 10 still listed, it reads 1/10.
			m_QuestionDone.text = string.Format(StringsConfig.Instance.GetString("lbl_questionshu"),(m_MaxQuestionDone-m_QuestionListNum.Count+1).ToString()+"/"+(m_MaxQuestionDone).ToString());

			List<int> m_ints = new List<int>();
			m_ints.Add(0);
			m_ints.Add(1);
			m_ints.Add(2);
			m_ints.Add(3);

			// The correct answer goes into a random slot, which is then dropped from the
			// candidates. The other slots each get a random remaining slot: Wrong1 when three
			// remain, Wrong2 at two and Wrong3 at one.
			int k = Random.Range(0,4);
			m_QuestionItemList[m_ints[k]].m_Correctindex = 1;
			m_QuestionItemList[m_ints[k]].m_label.text = TempConfigList[m_index].m_Correct;

			m_ints.Remove(m_ints[k]);

			while(m_ints.Count>0){
				int j = Random.Range(0,m_ints.Count);
				m_QuestionItemList[m_ints[j]].m_Correctindex = 0;
				if(m_ints.Count>2){
					m_QuestionItemList[m_ints[j]].m_label.text = TempConfigList[m_index].m_Wrong1;
				}else if(m_ints.Count==2){
					m_QuestionItemList[m_ints[j]].m_label.text = TempConfigList[m_index].m_Wrong2;
				}else{
					m_QuestionItemList[m_ints[j]].m_label.text = TempConfigList[m_index].m_Wrong3;
				}
				m_ints.Remove(m_ints[j]);
			}

			m_QuestionListNum.Remove(m_index);
		}else{
			Debug.LogError("No this '"+m_index+"' question!");
		}

		// Answers are accepted again 0.5 s after a question is set, the length of the fade-in.
		Invoke("ReturnCanpress",0.5f);
		
	}
	public void ReturnCanpress(){
		CancelInvoke("ReturnCanpress");
		m_canpress = true;
		m_canUseitem = true;
	}

	/// <summary>
	/// Called once per second by InvokeRepeating. While counting is paused it returns early, so the
	/// remaining seconds do not drop.
	/// </summary>
	public void SetCDtime(){
		if (!m_CanCounting) {
			return;
		}
		if(m_CDcount>0){
			m_CDcount--;
			// At 5 seconds left the help popup opens, only while Hero.Myhero.m_UsedHelp is 0 or
			// less; ShowHelpTips sets it to 1.
			if(m_CDcount == 5 && Hero.Myhero.m_UsedHelp<=0){
				ShowHelpTips();
			}
		}else{
			// Time-out closes the gate and stops the countdown. It costs one SP as an answer does;
			// with no SP the Tilitips popup opens and no refresh is scheduled.
			m_dialogSprite.spriteName = "timeup";
			m_DialogOB.SetActive(true);
			CancelInvoke("SetCDtime");
			m_canpress = false;
			m_CDcount = 0;
			if (Hero.Myhero.m_SP>0) {
				Hero.Myhero.m_SP--;
				if(PhotonGame.Instance){
					PhotonGame.Instance.Update_TongjiTili((int)Hero.Myhero.m_TixingToStart,Hero.Myhero.m_CurrentStage,1);
				}
				RefreshSP();
				Invoke("RefreshQuestion",1f);
			} else {
				m_isTimeUp = true;
				if (UI_Tilitips.Instance) {
					UI_Tilitips.Instance.SetShow (true, false);
				}
				return;
			}

		}
		m_CDtime.text = m_CDcount.ToString();
	}

	public void ShowHelpTips(){
		Hero.Myhero.m_UsedHelp = 1;
		UI_help.Instance.SetShow(true);
	}

	public void GameOver(){
		m_gameover = true;
		// Stores the score through CalculateBeforeSave and sets m_ShowStage before saving, then
		// GameMain loads asynchronously after one second.
		Hero.Myhero.CalculateBeforeSave(m_CurrentCorrectNum);
		Hero.Myhero.m_ShowStage = 1;
		if(PhotonGame.Instance){
			PhotonGame.Instance.Update_TongjiRenshu((int)Hero.Myhero.m_TixingToStart,Hero.Myhero.m_CurrentStage,0);
		}
		Hero.Myhero.save();
		StartCoroutine(GameReturnMain ());
	}
	IEnumerator GameReturnMain(){
		yield return new WaitForSeconds (1f);
		
		Application.LoadLevelAsync("GameMain");
	}

	public void PlayHumenSoundbyTixing(StaticDate.m_TixingType m_tixing,bool m_correct=false){
		// Encyclopedia and Music pass true as m_isFemale; every other kind passes false.
		if(m_tixing == StaticDate.m_TixingType.Encyclopedia ||m_tixing == StaticDate.m_TixingType.Music){
			Play_sounds(true,m_correct);
		}else{
			Play_sounds(false,m_correct);
		}
	}


	void Play_sounds(bool m_isFemale,bool m_correct){
		// The clip name is "SE_", then a two-digit group (21 or 22 for correct, 31 or 32
		// otherwise), then a random entry of the matching HumenSoundsConfig list. With an empty
		// list the name stays "SE_" and is still played.
		string m_path = "SE_";
		
		if(m_correct){
			if(m_isFemale){
				if(HumenSoundsConfig.Instance.m_2_2_List.Count>0){
					int k = Random.Range(0,HumenSoundsConfig.Instance.m_2_2_List.Count);
					m_path +="22"+ HumenSoundsConfig.Instance.m_2_2_List[k];
				}
			}else{
				if(HumenSoundsConfig.Instance.m_2_1_List.Count>0){
					int k = Random.Range(0,HumenSoundsConfig.Instance.m_2_1_List.Count);
					m_path +="21"+ HumenSoundsConfig.Instance.m_2_1_List[k];
				}
			}
		}else{
			if(m_isFemale){
				if(HumenSoundsConfig.Instance.m_3_2_List.Count>0){
					int k = Random.Range(0,HumenSoundsConfig.Instance.m_3_2_List.Count);
					m_path +="32"+ HumenSoundsConfig.Instance.m_3_2_List[k];
				}
			}else{
				if(HumenSoundsConfig.Instance.m_3_1_List.Count>0){
					int k = Random.Range(0,HumenSoundsConfig.Instance.m_3_1_List.Count);
					m_path +="31"+ HumenSoundsConfig.Instance.m_3_1_List[k];
				}
			}
		}
		GameSounds.Instance.PlaySound (m_path, false, 0);
	}




}
