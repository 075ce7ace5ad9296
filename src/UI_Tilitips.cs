/*
 * Purchase panel. Showing it fills the title and three labels according to m_isForceEnter, fills
 * each buy entry, pauses the game panel's counting and focuses the first entry. Hiding it returns
 * focus to the game panel, or re-shows the type and stage panels. It then lets the game panel
 * resume.
 */
using UnityEngine;

public class UI_Tilitips : MonoBehaviour {
	public static UI_Tilitips Instance;
	public GameObject m_UIroot;
	public UILabel  m_Titlelabel;
	public UILabel m_Btnlabel;
	public Btn_tiliEnter m_tilienter;

	public BuytipsItem[] m_BuyItemList;

	/// <summary>
	/// Stage id that Btn_tiliEnter reads when it loads GamePlay.
	/// </summary>
	public int m_TryStageID;

	public UILabel m_weixin1;
	public UILabel m_weixin2;
	public UILabel m_weixin3;

	
	void Awake()
	{
		Instance = this;
	}



	// Use this for initialization
	void Start () {
		SetShow(false);
	}

	/// <summary>
	/// m_isForceEnter defaults to true, which selects the first label set.
	/// </summary>
	public void SetShow(bool m_bValue, bool m_isForceEnter=true)
	{
		if(m_UIroot.activeSelf != m_bValue ){m_UIroot.SetActive(m_bValue);}
		if(m_bValue)
		{
			SetDates(m_isForceEnter);
			if(UI_GamePanel.Instance){UI_GamePanel.Instance.m_CanCounting =false;}
			// Because entry 0 is indexed here, m_BuyItemList must not be empty.
			UICamera.selectedObject = m_BuyItemList[0].gameObject;
		}
		else
		{

			if(UI_GamePanel.Instance)
			{
				UICamera.selectedObject = UI_GamePanel.Instance.m_QuestionItemList[0].gameObject;
			}
			else
			{
				if(UI_TixingPanel.Instance && UI_TixingPanel.Instance.m_IsShow)
				{
					UI_TixingPanel.Instance.SetShow(true);
				}
				if(UI_stageselect.Instance && UI_stageselect.Instance.m_IsShow)
				{
					UI_stageselect.Instance.SetShow(true);
				}
			}
			if(UI_GamePanel.Instance)
			{
				UI_GamePanel.Instance.m_canpress = true;
				UI_GamePanel.Instance.m_CanCounting =true;
			}
		}
	}
	
	void SetDates(bool m_forceenter)
	{
		if(m_forceenter)
		{
			m_Titlelabel.text = StringsConfig.Instance.GetString("lbl_weixinlable_1");
			m_weixin1.text = StringsConfig.Instance.GetString("lbl_weixin1");
			m_weixin2.text = StringsConfig.Instance.GetString("lbl_weixin2");
			m_weixin3.text = StringsConfig.Instance.GetString("lbl_weixin3");
		}
		else
		{
			m_Titlelabel.text = StringsConfig.Instance.GetString("lbl_weixinlable_2");
			m_weixin1.text = StringsConfig.Instance.GetString("lbl_weixin2");
			m_weixin2.text = StringsConfig.Instance.GetString("lbl_weixin3");
			// With force enter off, only two lines are shown, and each moves up one slot.
			m_weixin3.text = string.Empty;
		}
		for(int i=0;i<m_BuyItemList.Length;i++)
		{
			// Entries get ids from 200 upward by position, and string keys with the same index, so
			// entry 2 gets id 202 and lbl_itemshu_2.
			m_BuyItemList[i].m_itemID = 200 + i;
			m_BuyItemList[i].m_icon.spriteName = "tili";
			m_BuyItemList[i].m_icon.MakePixelPerfect();
			m_BuyItemList[i].m_itemNum.text = StringsConfig.Instance.GetString("lbl_itemshu_" + i.ToString());
			m_BuyItemList[i].m_itemPrice.text = StringsConfig.Instance.GetString("lbl_itemPrice_" + i.ToString());
		}
	}

	void setDef()
	{
		UICamera.selectedObject = m_BuyItemList[0].gameObject;
	}
}
