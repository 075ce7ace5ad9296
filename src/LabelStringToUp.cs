/*
 * Sets the attached UILabel's text to upper case every frame, so text set anywhere shows in
 * capitals.
 */
using UnityEngine;

public class LabelStringToUp : MonoBehaviour {
    private UILabel m_label;
    void Start()
    {
        if (m_label == null)
            m_label = GetComponent<UILabel>();
    }
	void Update () 
    {
        m_label.text = m_label.text.ToUpper();
	}
}
