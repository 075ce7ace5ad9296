/*
 * On click, plays the effect clip named "SE_" followed by m_SoundID.
 */
using UnityEngine;

public class MySoundControl : MonoBehaviour {
	public int m_SoundID;
	public void OnClick(){
		GameSounds.Instance.PlaySound("SE_"+m_SoundID);
	}
}
