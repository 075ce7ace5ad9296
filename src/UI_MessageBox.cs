/*
 * Confirm/cancel dialog. MessageBox shows the text, stores one callback and focuses Cancel. Either
 * button hides the box, re-shows any open panels and calls the callback once with true or false.
 */
using UnityEngine;

public class UI_MessageBox : MonoBehaviour {
	public static UI_MessageBox Instance;
	public delegate void MessageHandle(bool m_bValue);

	/// <summary>
	/// Stays true for one second after closing, through DelayShow, so UI_TixingPanel keeps ignoring
	/// selection changes during that time.
	/// </summary>
	public bool m_IsShow{get;set;}
	public GameObject m_UIroot;

	public UILabel m_Messages;

	public GameObject m_Btn_Comfirm;
	public GameObject m_Btn_Cancel;
	
	public MessageHandle messagehandle;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		m_UIroot.SetActive(false);
	}

	public void MessageBox(string str,MessageHandle m_handle)
	{
		m_UIroot.SetActive(true);
		m_Btn_Comfirm.SetActive(true);
		m_Btn_Cancel.SetActive(true);
		m_Messages.text = str;
		m_IsShow = true;
		// Cancels a pending reset from a box that just closed, so m_IsShow is not cleared while
		// this one is open.
		CancelInvoke("DelayShow");
		messagehandle = m_handle;
		UICamera.selectedObject = m_Btn_Cancel;
	}

	public void SetDisable()
	{
		Invoke("DelayShow",1.0f);
		if(UI_TixingPanel.Instance && UI_TixingPanel.Instance.m_IsShow)
		{
			UI_TixingPanel.Instance.SetShow(true);
		}
		if(UI_stageselect.Instance && UI_stageselect.Instance.m_IsShow)
		{
			UI_stageselect.Instance.SetShow(true);
		}
		if(UI_GamePanel.Instance)
		{
			UI_GamePanel.Instance.SetShow(true);
		}
		m_UIroot.SetActive(false);
	}

	public void DelayShow()
	{
		CancelInvoke("DelayShow");
		m_IsShow = false;
	}

	public void OnConfirmClick ()
	{
		SetDisable();
		// The handler is cleared before it runs, so a callback that opens a new box keeps the new
		// handler.
		MessageHandle m_handle = messagehandle;
		messagehandle = null;
		if(m_handle != null)
		{
			m_handle(true);
		}
		UICamera.selectedObject = Hero.Myhero.m_lastBtn;
	}

	public void OnCancelClick()
	{
		SetDisable();
		MessageHandle m_handle = messagehandle;
		messagehandle = null;
		if(m_handle != null)
		{
			m_handle(false);
		}
		UICamera.selectedObject = Hero.Myhero.m_lastBtn;
	}
}
