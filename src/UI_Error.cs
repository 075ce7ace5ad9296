/*
 * Shows or hides the error panel. setShow picks a localized message by code and toggles the root
 * only when its state differs. When showing, it saves the selected object into Hero.m_lastBtn and
 * then focuses the close button.
 */
using UnityEngine;

public class UI_Error : MonoBehaviour {
	
	public static UI_Error Instance;
	
	public enum m_Error
	{
		VersionError = 0,
		NetError	 = 1
	}
	
	public GameObject  		m_UIroot;
	public GameObject  		m_CloseBtn;
	public UILabel	   		m_lable;
	
	void Awake()
	{
		Instance = this;
	}

	public void  setShow (bool m_bValue, int ErrorCode) {
		string str = string.Empty;
		// Any code outside the two cases leaves the label text empty.
		switch(ErrorCode)
		{
		case (int)m_Error.VersionError :
			str = StringsConfig.Instance.GetString("lbl_messagetips_1");
			break;
		case (int)m_Error.NetError :
			str = StringsConfig.Instance.GetString("lbl_messagetips_2");
			break;
		}
		// 如果该点击界面的UIroot状态和点的不同,说明要打开或关闭.
		if (m_UIroot.activeSelf != m_bValue)
		{
	        m_UIroot.SetActive(m_bValue);
		}

		if (m_bValue)
		{	// 如果是打开界面,则属性初始化
			m_lable.text = str;
			Hero.Myhero.m_lastBtn = UICamera.selectedObject;
			UICamera.selectedObject = m_CloseBtn;
		}
	}
	
}
