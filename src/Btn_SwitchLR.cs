/*
 * Scrolls a spring-driven panel one page left or right on click. It plays a sound and sets the
 * spring target relative to the panel's current x.
 */
using UnityEngine;

public class Btn_SwitchLR : MonoBehaviour {

	public GameObject m_springpanel;
	public Transform m_Panel;
	public enum BtnType{
		left,
		right,
	};
	public BtnType m_type;
	public void OnClick()
	{
		switch(m_type)
        {
			case BtnType.right:
			if(m_springpanel)
			{
				GameSounds.Instance.PlaySound("SE_1010",false,0.0f,1.0f,1.0f);
				// Pages are 1422 units apart, so from x -1422 a right click targets -2844.
				m_springpanel.GetComponent<SpringPanel>().target = new Vector3(m_Panel.localPosition.x - 1422 , 0 , 0 );
				m_springpanel.GetComponent<SpringPanel>().enabled = true;
			}
			break;
			case BtnType.left:
			if(m_springpanel)
			{
				GameSounds.Instance.PlaySound("SE_1010",false,0.0f,1.0f,1.0f);
				m_springpanel.GetComponent<SpringPanel>().target = new Vector3(m_Panel.localPosition.x + 1422  , 0 , 0 );
				m_springpanel.GetComponent<SpringPanel>().enabled = true;
			}
			break;
		}
	}
}
