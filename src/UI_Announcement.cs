/*
 * Moves an announcement label left every frame. Once its local x drops below minus the screen
 * width, it hides the backdrop, resets the label, loads the next of four rotating strings and
 * waits m_waitTime before scrolling again.
 */
using UnityEngine;

public class UI_Announcement : MonoBehaviour 
{
	public GameObject m_back;
	public UILabel m_text;
	public float m_speed;
	public float m_waitTime;

	bool m_haveReSet;
	Vector3 m_iniVector;
	int m_index_paomadeng = 1;
	// Use this for initialization
	void Start () 
	{
		m_haveReSet = true;
		m_iniVector = m_text.transform.localPosition;
		m_back.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_haveReSet)
		{
			m_text.transform.Translate(Vector3.left * Time.deltaTime * m_speed);
		}

		if(m_text.transform.localPosition.x < -Screen.width)
		{
			m_back.SetActive (false);
			m_haveReSet= false;
			m_text.transform.localPosition = m_iniVector;
			// The index cycles 1, 2, 3, 4 and then back to 1.
			if(m_index_paomadeng <4)
			{
				m_index_paomadeng ++;
			}
			else
			{
				m_index_paomadeng = 1;
			}

			m_text.text = StringsConfig.Instance.GetString("lbl_paomadeng_" + m_index_paomadeng.ToString());
			Invoke("ReSet",m_waitTime);
					
		}
	}

	void ReSet()
	{
		CancelInvoke("ReSet");
		m_haveReSet = true;
		m_back.SetActive (true);

	}
}
