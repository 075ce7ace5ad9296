/*
 * Horizontal type-selection panel with one page per type, each 1422 units wide. Start subscribes
 * to SP refreshes and opens stage select or this panel depending on m_ShowStage. FixedUpdate
 * toggles the edge arrows and scrolls to the page whose Table_N object is selected. SetDate locks
 * every page except those in the hero's unlock characters.
 */
using UnityEngine;
using System.Collections;

public class UI_TixingPanel : MonoBehaviour {
	public static UI_TixingPanel Instance;

	public GameObject m_UIroot;
	public UIScrollBar m_ScrollBar;
	public GameObject[] m_LockSprite;
	public GameObject[] m_TableList;
	public bool m_IsShow{get;set;}
	public GameObject m_SPCountGO;
	public UILabel m_lb_SPCD;
	public UILabel m_lb_SP;

	public GameObject m_Larrow;
	public GameObject m_Rarrow;
	public GameObject m_ScrollView;
	/// <summary>
	/// When true, the next SetShow or SetDate resets the view, either scrolling to the start type
	/// or zeroing the scroll bar, and then clears the flag.
	/// </summary>
	public bool m_ifIni;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {


		StaticDate.m_Canpress_bratelix = true;
		GameControl.Instance.CheckSP();
		RefreshSPdate();

		// Removed again in OnDestroy, so the control does not call back into a destroyed panel.
		GameControl.Instance.RefreshSPHandle += RefreshSPdate;

		if(Hero.Myhero.m_ShowStage>0)
		{
			GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_stageselect,false);
			Hero.Myhero.m_ShowStage = 0;
		}
		else
		{
			GameUIControl.Instance.SetStatus(GameUIControl.UIpanelType.UI_TixingPanel,false);
		}
		m_ifIni = true;
		UICamera.selectedObject = m_TableList[0];
		SetDate();
	}

	void FixedUpdate()
	{

		// At x -400 or higher only the right arrow shows, and at -6700 or lower only the left one
		// shows.
		if(m_ScrollView.transform.localPosition.x >= -400)
		{
			m_Larrow.SetActive(false);
			m_Rarrow.SetActive(true);
		}
		else if(m_ScrollView.transform.localPosition.x <= -6700)
		{
			m_Rarrow.SetActive(false);
			m_Larrow.SetActive(true);
		}
		else
		{
			m_Larrow.SetActive(true);
			m_Rarrow.SetActive(true);
		}

		// Selection-driven scrolling is paused while the message box is flagged as shown.
		if(!UI_MessageBox.Instance.m_IsShow)
		{
			if(UICamera.selectedObject != null)
			{
				if(UICamera.selectedObject.name == "Table_0") {TurnToSelect(0);}
				else if(UICamera.selectedObject.name == "Table_1") {TurnToSelect(1);}
				else if(UICamera.selectedObject.name == "Table_2") {TurnToSelect(2);}
				else if(UICamera.selectedObject.name == "Table_3") {TurnToSelect(3);}
				else if(UICamera.selectedObject.name == "Table_4") {TurnToSelect(4);}
				else if(UICamera.selectedObject.name == "Table_5") {TurnToSelect(5);}
			}
		}
	}
	void OnDestroy()
	{
		GameControl.Instance.RefreshSPHandle -= RefreshSPdate;
	}

	public void SetShow(bool m_bValue)
	{

		// A return from the unlock tips forces the re-initialisation below.
		if(Hero.Myhero.m_isReturn)
		{
			m_ifIni = true;
		}
		if(m_UIroot.activeSelf != m_bValue ){m_UIroot.SetActive(m_bValue);}
		if(m_bValue)
		{
			m_IsShow = true;
			if(m_ifIni)
			{
				TurnToSelect((int) Hero.Myhero.m_TixingToStart);
				// After 0.2 seconds, _SetReturn refreshes the locks, closes stage select and
				// focuses the start type's table.
				Invoke("_SetReturn", 0.2f);
				m_ifIni = false;
			}

			Hero.Myhero.m_SelectedStage = 0;
		}
		else
		{
			m_IsShow = false;
		}
	}

	public void RefreshSPdate()
	{
		m_lb_SP.text = Hero.Myhero.m_SP.ToString();
		m_lb_SPCD.text = GameControl.Instance.SetSPCDData(Hero.Myhero.m_SPCD);
		CheckSP();
	}

	public void CheckSP()
	{
		// The counter appears only while SP is below StaticDate.m_DefaultSP.
		if(Hero.Myhero.m_SP<StaticDate.m_DefaultSP)
		{
			m_SPCountGO.SetActive(true);
		}
		else
		{
			m_SPCountGO.SetActive(false);
		}
	}
	public void SetDate()
	{
		if(m_ifIni)
		{
			m_ScrollBar.value = 0;
			m_ifIni = false;
		}
		for(int i=0;i<m_LockSprite.Length;i++)
		{
			m_LockSprite[i].SetActive(true);
		}

		foreach(char m in Hero.Myhero.m_TixingUnlockLV)
		{
			// Each character becomes a page index, so '4' clears lock 4.
			int i = m- '0';
			// A just-unlocked start type keeps its lock visible until _UnlockNew removes it after
			// one second, with an effect and a sound.
			if(Hero.Myhero.m_isUnlockNewType && i == (int)Hero.Myhero.m_TixingToStart)
			{
				m_LockSprite[i].SetActive(true);
				StartCoroutine(_UnlockNew(i));
			}
			else
			{
				m_LockSprite[i].SetActive(false);
				
			}
			
		}
	}

	public void TurnToSelect(int m_index)
	{
		// Page n sits at x = -1422 * n, so index 3 targets -4266.
		m_ScrollView.GetComponent<SpringPanel>().target = new Vector3(-1422*m_index,0,0);
		m_ScrollView.GetComponent<SpringPanel>().enabled = true;
	}

	void _SetReturn()
	{
		SetDate();
		if(UI_stageselect.Instance && UI_stageselect.Instance.m_IsShow)
		{
			UI_stageselect.Instance.SetShow(false);
		}
		UICamera.selectedObject = m_TableList[(int) Hero.Myhero.m_TixingToStart];
		m_ScrollView.GetComponent<SpringPanel>().target = new Vector3(-1422*(int)Hero.Myhero.m_TixingToStart,0,0);
		m_ScrollView.GetComponent<SpringPanel>().enabled = true;
	}
	public GameObject m_unlockEffect;

	public void UnlockTixing(int m_in)
	{
		GameObject m_effect = Instantiate(m_unlockEffect,m_LockSprite[m_in].transform.position,Quaternion.identity) as GameObject;
		m_effect.transform.localScale = Vector3.one;
	}

	IEnumerator _UnlockNew(int index)
	{
		yield return new WaitForSeconds(1);
		
		Hero.Myhero.m_isUnlockNewType = false;
		UnlockTixing(index);
		m_LockSprite[index].SetActive(false);
		GameSounds.Instance.PlaySound("SE_1040",false,0.0f,1.0f,1.0f);
	}
}
