/*
 * On Awake, creates the sound prefab unless an object tagged Sound already exists.
 */
using UnityEngine;
public class CreatGameSounds : MonoBehaviour {
	public GameObject m_GameSounds;
	// Use this for initialization
	void Awake () {
		if(GameObject.FindGameObjectWithTag("Sound")==null)
		Instantiate(m_GameSounds);
	}
}
