/*
 * Acts on a click according to m_type: item opens the buy-tips panel if it exists, while sp and
 * libao both call Request_Libao only when the server is connected.
 */
using UnityEngine;

public class Btn_Buyitem : MonoBehaviour {

	public Btn_Buyitem.m_itemType m_type;
	
	public void check_click()
	{
		switch(m_type)
		{
		case m_itemType.item:
			if(UI_buytips_bratelix.Instance)
			{
				UI_buytips_bratelix.Instance.SetShow(true);
			}
			break;
		case m_itemType.sp:
			if(PhotonGame.Instance.ServerConnected)
			{
				PhotonGame.Instance.Request_Libao();
			}
			break;
		case m_itemType.libao:
			if(PhotonGame.Instance.ServerConnected)
			{
				PhotonGame.Instance.Request_Libao();
			}
			break;
		}
	}

	public enum m_itemType{sp,item,libao,};
}
