/*
 * Drives the login screen. Start shows the loading indicator, schedules CheckConnect for 20
 * seconds later, and either runs ShowLogo or shows the login object at once. go() marks entry as
 * allowed and swaps the loading indicator for the flashing label. CheckConnect opens the UI_Error
 * network message if Hero has not connected by then; it does not check m_canEnter.
 */
using UnityEngine;
using System.Collections;

public class UILoginControl : MonoBehaviour {
	
	static public UILoginControl	Instance;
	public GameObject				m_LoginGO;
	public GameObject				m_LoginLight;
	public bool						m_ShowLogo;
	public UISprite					m_logo;
	public GameObject				m_lableFlash;
	public GameObject				m_loading;
	
	public bool m_canEnter { get; set; }
	
	void Awake()
	{
		// Set in Awake so other scripts, Btn_PressLogin among them, can reach this instance.
		Instance = this;		
	}
	
	void Start()
	{
		m_canEnter = false;	
		m_lableFlash.SetActive(false);
		m_loading.SetActive(true);
		// 预防有人网络状态不佳.我们要让保持清晰的状态
		Invoke("CheckConnect", 20f);
		if (m_ShowLogo)
		{
			m_logo.gameObject.SetActive(true);
			m_LoginGO.SetActive(false);
			StartCoroutine(ShowLogo());
		}
		else
		{	// 直接去掉logo,显示开始界面.
			m_logo.gameObject.SetActive(false);
			m_LoginGO.SetActive(true);
			UICamera.selectedObject = m_LoginGO;
			// 该平台没有开始图标.
			StaticDate.m_Canpress_bratelix = true;
		}
	}
	
	//  宣布服务器连接成功,并且初始化开始
	public void go()
	{
		m_canEnter = true;
		m_loading.SetActive(false);
		m_lableFlash.SetActive(true);
		UICamera.selectedObject = m_LoginGO;
	}
	
	// LOGO 显示
	IEnumerator ShowLogo()
	{
		// The logo stays opaque for 2.5 seconds, then the fade starts and the logo is hidden.
		m_logo.color = Color.white;
		
		yield return new WaitForSeconds(2.5f);
		
		TweenColor.Begin(m_logo.gameObject, 2.5f, new Color(1,1,1,0));
	
		m_logo.gameObject.SetActive(false);
		m_LoginGO.SetActive(true);
		UICamera.selectedObject = m_LoginGO;
		
		// 该平台没有开始图标.
		StaticDate.m_Canpress_bratelix = true;
	}
	
	
	private void CheckConnect()
	{
		CancelInvoke("CheckConnect");
		if(!Hero.Myhero.m_haveConnected)
		{
			UI_Error.Instance.setShow(true, (int)UI_Error.m_Error.NetError);
		}
	}
}
