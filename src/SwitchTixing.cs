/*
 * Refreshes the type panel's lock sprites by calling its SetDate.
 */
using UnityEngine;

public class SwitchTixing : MonoBehaviour {

	public void Switchtixing() {
		UI_TixingPanel.Instance.SetDate();
	}
}
