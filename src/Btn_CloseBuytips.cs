/*
 * Hides the buy-tips panel on click, if that panel exists.
 */
using UnityEngine;

public class Btn_CloseBuytips : MonoBehaviour {

	public void OnClick()
	{
		if(UI_buytips_bratelix.Instance)
		{
			UI_buytips_bratelix.Instance.SetShow(false);
		}
	}
}
