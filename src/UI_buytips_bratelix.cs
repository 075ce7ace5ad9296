/*
 * Runs a code-entry panel. Update calls CheckCorrect every frame; once the label holds eight or
 * more characters, the upper-cased text is looked up in Hero.m_libaoList. A known code is sent to
 * PhotonGame if it parses as a positive integer, and an unknown one shows an error for three
 * seconds. GetlibaoServerReturn either credits the entry's two amounts to Hero or restores the
 * entry view with an error.
 */
using UnityEngine;

public class UI_buytips_bratelix : MonoBehaviour {
	
	public static UI_buytips_bratelix Instance;
	
	public GameObject  m_UIroot;
	public GameObject  m_buyback;
	public GameObject  m_keypanel;
	public GameObject  m_GetBtn;
	public UIInput  m_uiinput;
	public UILabel  m_label_title;
	public UILabel  m_AddtiliNum;
	public UILabel  m_AdddaojuNum;
	public GameObject  m_jihuomacuo;
	public UILabel  m_ErrorLabel;
	
 	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The panel starts hidden and stays closed until SetShow(true) is called.
		SetShow(false);
	}
	//设置显示界面
	public void SetShow(bool m_bValue)
	{
		// 如果该点击界面的UIroot状态和点的不同,说明要打开或关闭.
		if (m_UIroot.activeSelf != m_bValue)
		{
	        m_UIroot.SetActive(m_bValue);
		}

		if (m_bValue)
		{	// 如果是打开界面,则属性初始化
			m_uiinput.value = string.Empty;
			m_keypanel.SetActive(true);
			m_buyback.SetActive(false);
			m_jihuomacuo.SetActive(false);
			UICamera.selectedObject = m_uiinput.gameObject;
			m_label_title.text = StringsConfig.Instance.GetString("lbl_libao_3");
			m_label_title.MakePixelPerfect();
		}
		else
		{
			m_uiinput.value = string.Empty;
		}
	}
	
	void Update()
	{
		CheckCorrect();
	}
	
	// 检查输入框当前输入状态是否达到需要去验证激活码的状态
	public void CheckCorrect()
	{
		// This test runs every frame, and both branches clear the input, so a typed code is looked
		// up once before the label empties.
		if (m_uiinput.label.text.Length >= 8)
		{
			// 如果字典中含有,就交予photon让服务器去验证,如果不成功,服务器会返回信息.
			if (Hero.Myhero.m_libaoList.ContainsKey(m_uiinput.label.text.ToUpper()))
            {
				int m_libaoID = 0;
				// TryParse yields 0 for text that is not a whole number. For example, "12345678"
				// gives 12345678, but "ABCD1234" gives 0 and is cleared without a request.
				int.TryParse(m_uiinput.label.text.ToUpper(), out m_libaoID);
				
				if (PhotonGame.Instance && m_libaoID > 0)
				{
					PhotonGame.Instance.Request_CheckLibao(m_libaoID);
				}
				
				m_uiinput.value = string.Empty;
				m_uiinput.UpdateLabel();
				m_uiinput.isSelected = false;
			}
			else
			{	// 如果不含有,直接显示输入码不正确.
				m_uiinput.value = string.Empty;
				m_uiinput.UpdateLabel();
				
				m_jihuomacuo.SetActive(true);
				m_ErrorLabel.text = StringsConfig.Instance.GetString("lbl_jihuomacuo_1");
				Invoke("ReSetPress", 3f);
			}
		}
	}
	
	// 服务器返回
	public void GetlibaoServerReturn(bool m_get, string m_str)
	{
		if (m_get)
		{
            m_buyback.SetActive(true);
			m_keypanel.SetActive(false);
			// _setDef runs 0.2 seconds later to clear the input and move focus to the get button.
			Invoke("_setDef", 0.2f);
			// Index 0 of the entry is added to m_SP and index 1 to m_itemNum, and the same two
			// numbers are shown on the labels.
			Hero.Myhero.m_SP += Hero.Myhero.m_libaoList[m_str][0];
			Hero.Myhero.m_itemNum += Hero.Myhero.m_libaoList[m_str][1];
			m_AddtiliNum.text = Hero.Myhero.m_libaoList[m_str][0].ToString();
			m_AdddaojuNum.text = Hero.Myhero.m_libaoList[m_str][1].ToString();
			m_label_title.text = StringsConfig.Instance.GetString("lbl_libao_2");
			m_label_title.MakePixelPerfect();
			m_uiinput.value = string.Empty;
			m_uiinput.UpdateLabel();
			m_uiinput.isSelected = false;
		}
		else
		{
			m_uiinput.value = string.Empty;
			m_keypanel.SetActive(true);
			m_buyback.SetActive(false);
			UICamera.selectedObject = m_uiinput.gameObject;
			m_label_title.text = StringsConfig.Instance.GetString("lbl_libao_3");
			m_label_title.MakePixelPerfect();
			m_jihuomacuo.SetActive(true);
			m_ErrorLabel.text = StringsConfig.Instance.GetString("lbl_jihuomacuo_2");
			Invoke("ReSetPress", 3f);
		}
	}
	
	// 检查键码输入框状态
	public void CheckKeyboard()
	{
		// 没有选中项时,把选中项设为领取按钮
		if (m_buyback.activeSelf && UICamera.selectedObject == null)
		{
			UICamera.selectedObject = m_GetBtn;
		}
	}
	
	// 取消警告标志.
	private void ReSetPress()
	{
		CancelInvoke("ReSetPress");
		m_jihuomacuo.SetActive(false);
	}
	
	// 设置界面的默认值
	private void _setDef()
	{
		m_uiinput.value = string.Empty;
		m_uiinput.UpdateLabel();
		m_uiinput.isSelected = false;
		UICamera.selectedObject = m_GetBtn;
	}
	
}
