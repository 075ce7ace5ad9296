/*
 * At Start, sets its UILabel text from StringsConfig using the key m_String, then disables itself;
 * an unknown key shows "UNKNOWN".
 */
using UnityEngine;

public class LabelLocalization : MonoBehaviour {
	public string m_String;
	string str;
	// Use this for initialization
	void Start () {
		str = StringsConfig.Instance.GetString(m_String);
		UILabel label = gameObject.GetComponent<UILabel>();
		if(label){
			label.text = str;
		}
		enabled = false;
	}

}
