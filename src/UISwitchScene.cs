/*
 * Scene transition overlay. ScaleDown shrinks the root from scale 250 to 1, loads the named scene
 * after the same 0.3-second delay and sets m_isSceneIN. The next scene's Start sees that flag and
 * runs ScaleUP, which grows the root back to 250.
 */
using UnityEngine;
using System.Collections;

public class UISwitchScene : MonoBehaviour {
	public static UISwitchScene Instance;
	float m_Ratetime;

	public GameObject m_UIroot;
	public UISprite m_blackSprite;

	void Awake()
	{
		Instance = this;

		m_Ratetime = 0.3f;
	}


	// Use this for initialization
	void Start () {
		if(Hero.Myhero.m_isSceneIN > 0)
		{
			SetShow(true);
			StartCoroutine(ScaleUP());
		}
		else
		{
			SetShow(false);
		}
	}

	public void SetShow(bool m_bValue)
	{
		if(m_UIroot.activeSelf != m_bValue ){m_UIroot.SetActive(m_bValue);}
	}

	IEnumerator ScaleUP()
	{
		yield return new WaitForSeconds(m_Ratetime);
		// Clearing the flag means a scene entered without ScaleDown starts with the overlay
		// hidden.
		Hero.Myhero.m_isSceneIN = 0;
		m_blackSprite.enabled = false;
		m_UIroot.transform.localScale = Vector3.one;
		TweenScale.Begin(m_UIroot,m_Ratetime,Vector3.one*250);
	}
	#region scene out
	public void ScaleDown(string m_SceneName)
	{
		StartCoroutine(Load_Scene(m_SceneName));
		SetShow(true);
		Hero.Myhero.m_isSceneIN = 1;
		m_blackSprite.enabled = false;
		m_UIroot.transform.localScale = Vector3.one*250;
		TweenScale.Begin(m_UIroot,m_Ratetime,Vector3.one);
		// The black sprite is enabled only after m_Ratetime, when the shrink tween ends.
		Invoke("EnableBlack", m_Ratetime);
	}

	void EnableBlack()
	{
		CancelInvoke("EnableBlack");
		m_blackSprite.enabled = true;
	}

	IEnumerator Load_Scene(string m_str)
	{
		yield return new WaitForSeconds(m_Ratetime);
		Application.LoadLevelAsync(m_str);
	}
	#endregion

}
