/*
 * Tracks the current and previous UI panel and switches between the stage select and Tixing
 * panels. SetStatus records the change, hides both panels, then shows the one requested.
 */
using UnityEngine;

public class GameUIControl {
	
	public static GameUIControl Instance =new GameUIControl();
	public enum UIpanelType
	{
		None=0,
		UI_stageselect=2,
		UI_TixingPanel=3
	}
	
	public UIpanelType lastStatu;
	public UIpanelType CurrentStatu;
	
	public void SetStatus(UIpanelType m_type,bool m_isItem=false)
	{
		if(lastStatu<0)
		{
			lastStatu = m_type;
		}
		
		// The old current state becomes the last state; None hides both panels and shows nothing.
		lastStatu = CurrentStatu;
		CurrentStatu = m_type;
		
		
		DisablePanel();
		switch(m_type)
		{
			case UIpanelType.UI_TixingPanel:
			{
				if(UI_TixingPanel.Instance)
				UI_TixingPanel.Instance.SetShow(true);
				break;
			}
		case UIpanelType.UI_stageselect:
			{
				if(UI_stageselect.Instance)
				UI_stageselect.Instance.SetShow(true);
				break;
			}
		}
	}
	
	public void DisablePanel()
	{
		if(UI_TixingPanel.Instance)
			UI_TixingPanel.Instance.SetShow(false);
		if(UI_stageselect.Instance)
			UI_stageselect.Instance.SetShow(false);
	}
	
}
