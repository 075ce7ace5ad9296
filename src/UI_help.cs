/*
 * Help popup: showing it focuses the item icon and pauses the quiz countdown through
 * UI_GamePanel.m_CanCounting; hiding it shows the game panel again and resumes counting.
 */
using UnityEngine;

public class UI_help : MonoBehaviour {
	public static UI_help Instance;
	public GameObject m_UIroot;

	public GameObject m_ItemIcon;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		SetShow(false);
	}

	public void SetShow(bool m_bValue){
		if(m_UIroot.activeSelf!=m_bValue){
			m_UIroot.SetActive(m_bValue);
		}
		if(m_bValue){
			UICamera.selectedObject = m_ItemIcon;

			if(UI_GamePanel.Instance){
				UI_GamePanel.Instance.m_CanCounting = false;
			}
		}else{
			UI_GamePanel.Instance.SetShow(true);

			if(UI_GamePanel.Instance){
				UI_GamePanel.Instance.m_CanCounting = true;
			}
		}
	}
}
