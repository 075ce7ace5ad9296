/*
 * Gives the input field focus when its area is clicked.
 */
using UnityEngine;

public class LibaoCheck : MonoBehaviour {

	public UIInput m_input;

	public void ClickInput()
	{
		m_input.isSelected = true;
	}
}
