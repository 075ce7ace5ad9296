/*
 * One answer button: Start derives its slot from the object's name. A click sends the slot and
 * m_Correctindex to the game panel's CheckCorrect, unless input is blocked or the game is over.
 */
using UnityEngine;

public class QuestionItem : MonoBehaviour {
	public int m_Correctindex;
	public int m_itemid;
	public UISprite m_background;
	public UISprite m_checksprite;
	public UILabel m_label;
	UI_GamePanel m_tempInstance;
	// Use this for initialization
	void Start () {

		CheckID();
		m_tempInstance = UI_GamePanel.Instance;


	}
	
	public void OnClick(){
		if(!m_tempInstance.m_canpress||m_tempInstance.m_gameover)
			return ;

		m_tempInstance.CheckCorrect(m_itemid,m_Correctindex);
	}
	//检测ID，ABCD
	void CheckID(){

		// Names A, B and C give slots 0, 1 and 2; any other name gives 3.
		if(gameObject.name == "A"){
			m_itemid=0;
		}else if(gameObject.name=="B"){
			m_itemid=1;
		}else if(gameObject.name =="C"){
			m_itemid=2;
		}else{
			m_itemid=3;
		}
	}


}
