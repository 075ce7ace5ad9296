/*
 * Unlock announcement panel. Showing it pauses the BGM, clears the hero's new-unlock flag, sets
 * buttons, sprites and text for the current start type, plays one sound and another a second
 * later, and animates the sprites. Hiding it calls PauseBGM(true) and re-shows the type and stage
 * panels that report themselves shown.
 */
using UnityEngine;

public class UI_unlocktips : MonoBehaviour {
	public static UI_unlocktips Instance;
	
	public GameObject m_UIroot;
	public GameObject m_NowLook;
	public UISprite m_person;
	public UISprite m_unlocktype;
	public UILabel m_textForBtn;
	public GameObject[] m_toChangeColor;

	public UILabel m_Type;
	public UISprite m_GO;
	public UISprite m_Stay;
	public GameObject m_BtnStay;
	public GameObject m_BtnStay2;
	public GameObject m_BtnGo;
	void Awake()
	{
		Instance = this;
	}
	
	public void SetShow(bool m_bValue)
	{
		// All three buttons are hidden at the start of every call, so only the branch for the
		// current type turns any on, and hiding leaves them all off.
		m_BtnStay.SetActive(false);
		m_BtnStay2.SetActive(false);
		m_BtnGo.SetActive(false);
		if(m_UIroot.activeSelf != m_bValue ){m_UIroot.SetActive(m_bValue);}
		if(m_bValue)
		{
			UICamera.selectedObject = m_NowLook;
			if(GameSounds.Instance)
			{
				GameSounds.Instance.PauseBGM(true);
			}
			Hero.Myhero.m_isUnlockNew = false;

			// Enjoy and Encyclopedia offer stay and go. Music and History show only the second
			// stay button and focus it. Any other type shows no button.
			if(Hero.Myhero.m_TixingToStart == StaticDate.m_TixingType.Enjoy)
			{
				m_BtnStay.SetActive(true);
				m_BtnGo.SetActive(true);
				m_person.spriteName = "unlocknpc_1";
				m_unlocktype.spriteName = "tixing_name_1";
				m_textForBtn.text = StringsConfig.Instance.GetString("lbl_mashangchakan_0");
			}
			else if(Hero.Myhero.m_TixingToStart == StaticDate.m_TixingType.Encyclopedia)
			{
				m_BtnStay.SetActive(true);
				m_BtnGo.SetActive(true);
				m_person.spriteName = "unlocknpc_2";
				m_unlocktype.spriteName = "tixing_name_2";
				m_textForBtn.text = StringsConfig.Instance.GetString("lbl_mashangchakan_0");
			}
			else if(Hero.Myhero.m_TixingToStart == StaticDate.m_TixingType.Music)
			{
				m_BtnStay2.SetActive(true);
				m_BtnStay.SetActive(false);
				m_BtnGo.SetActive(false);
				m_person.spriteName = "unlocknpc_3";
				m_unlocktype.spriteName = "tixing_name_3";
				m_textForBtn.text = StringsConfig.Instance.GetString("lbl_mashangchakan_1");
				UICamera.selectedObject = m_BtnStay2;
			}
			else if(Hero.Myhero.m_TixingToStart == StaticDate.m_TixingType.History)
			{
				m_BtnStay2.SetActive(true);
				m_person.spriteName = "unlocknpc_4";
				m_unlocktype.spriteName = "tixing_name_4";
				UICamera.selectedObject = m_BtnStay2;
				// History also zeroes m_HaveReminded and saves the hero.
				Hero.Myhero.m_HaveReminded = 0;
				Hero.Myhero.save();
			}

			if(GameSounds.Instance)
				GameSounds.Instance.PlaySound("SE_1032",false,0.0f,1.0f,1.0f);
			Invoke("DelaySounds", 1.0f);


			// The person sprite starts eight times larger and shrinks to normal size over 0.1
			// seconds.
			m_person.transform.localScale = Vector3.one * 8.0f;
			TweenScale.Begin(m_person.gameObject, 0.1f, Vector3.one);
			// Alpha starts at zero, so each of the three elements fades in over one second.
			m_Type.color = new Color(1,1,1,0);
			TweenColor.Begin(m_Type.gameObject,1.0f,new Color(1,1,1,1.0f));
			m_GO.color = new Color(1,1,1,0);
			TweenColor.Begin(m_GO.gameObject,1.0f,new Color(1,1,1,1.0f));
			m_Stay.color = new Color(1,1,1,0);
			TweenColor.Begin(m_Stay.gameObject,1.0f,new Color(1,1,1,1.0f));
		}
		else
		{
			if(GameSounds.Instance)
			{
				GameSounds.Instance.PauseBGM(true);
			}

			if(UI_TixingPanel.Instance && UI_TixingPanel.Instance.m_IsShow)
			{
				UI_TixingPanel.Instance.SetShow(true);
			}
			if(UI_stageselect.Instance && UI_stageselect.Instance.m_IsShow)
			{
				UI_stageselect.Instance.SetShow(true);
			}
		}
	}

	void DelaySounds()
	{
		CancelInvoke("DelaySounds");
		if(GameSounds.Instance)
			GameSounds.Instance.PlaySound("SE_1041",false,0.0f,1.0f,1.0f);
	}
}
