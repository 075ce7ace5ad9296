/*
 * Guards the login button with a static flag. A click starts the switch to GameMain and blocks
 * repeat clicks until RefreshPress resets the flag five seconds later.
 */
using UnityEngine;

public class Btn_PressLogin : MonoBehaviour {
	
	public static bool m_canPress = true;
	

	public void OnClick()
	{
		if (m_canPress)
		{
			m_canPress = false;
			Hero.Myhero.m_ShowStage = 0;
			UISwitchScene.Instance.ScaleDown("GameMain");
			UILoginControl.Instance.m_LoginLight.SetActive(false);
			Invoke("RefreshPress",5f);
		}
	}
	
	private void RefreshPress()
	{
		CancelInvoke("RefreshPress");
		m_canPress = true;
	}
}
