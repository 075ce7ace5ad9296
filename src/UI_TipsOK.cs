/*
 * Shows a tips panel with the lbl_about string. Hiding it calls SetShow(true) again on the type
 * and stage panels that report themselves shown.
 */
using UnityEngine;

public class UI_TipsOK : MonoBehaviour {
	public static UI_TipsOK Instance;
	
	public GameObject m_UIroot;
	public GameObject m_CloseBtn;
	public UILabel m_lable;
	
	
	void Awake()
	{
		Instance = this;
	}
	

	public void SetShow(bool m_bValue)
	{
		if(m_UIroot.activeSelf != m_bValue ){m_UIroot.SetActive(m_bValue);}
		if(m_bValue)
		{
			m_lable.text = StringsConfig.Instance.GetString("lbl_about");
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
	}
}
