/*
 * Loads the HumenSoundsConfig table into a dictionary keyed by ID. It also sorts each row's sound
 * ID into four lists by the row's m_YesOrNo and m_Sex values. All loading happens in the private
 * constructor, when the static Instance is created.
 */
using UnityEngine;
using System.Collections.Generic;

public class HumenSoundsConfigItem
{
	public int m_ID;
	public int m_YesOrNo;
	public int m_Sex;
	public int m_SoundID;
	
}
public class HumenSoundsConfig : CSVHelper
{
	public Dictionary<int ,HumenSoundsConfigItem> HumenSoundsConfigList =new Dictionary<int, HumenSoundsConfigItem>();
	/// <summary>
	/// Lists are named YesOrNo then Sex. 2_1 holds YesOrNo 2 with Sex 1, and 2_2 holds YesOrNo 2
	/// with any other Sex. 3_1 and 3_2 hold every other YesOrNo value, with Sex 1 or not.
	/// </summary>
	public List<int> m_2_1_List = new List<int>();
	public List<int> m_2_2_List = new List<int>();
	public List<int> m_3_1_List = new List<int>();
	public List<int> m_3_2_List = new List<int>();
	//全局唯一的静态函数,通过它赋值给类的实例
	public static HumenSoundsConfig Instance =new HumenSoundsConfig();
	
	//构造函数
	private HumenSoundsConfig()
	{	
		//所有表格内容
		string strList = GetStrList("HumenSoundsConfig");

	
		if(!string.IsNullOrEmpty(strList))
		{
			HumenSoundsConfigList.Clear();
			m_2_1_List.Clear();
			m_2_2_List.Clear();
			m_3_1_List.Clear();
			m_3_2_List.Clear();
			string[] strs = strList.Split(new char[1]{'\n'});
			for(int i=1;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// A row needs four fields. A number that fails to parse becomes 0, so such a
					// row falls into m_3_2_List.
					string[] item = strs[i].Split(new char[1]{','});
					HumenSoundsConfigItem humenSoundsConfigItem =new HumenSoundsConfigItem();//建立对象
					
					//开始相应的内容，把这个转化成！！对象存放在这里
					int.TryParse(item[0],out humenSoundsConfigItem.m_ID);
					int.TryParse(item[1],out humenSoundsConfigItem.m_YesOrNo);
					int.TryParse(item[2],out humenSoundsConfigItem.m_Sex);
					int.TryParse(item[3],out humenSoundsConfigItem.m_SoundID);
					

					HumenSoundsConfigList.Add(humenSoundsConfigItem.m_ID,humenSoundsConfigItem);
					// Example: the row "5,2,1,21003" stores ID 5 and adds 21003 to m_2_1_List.
					if(humenSoundsConfigItem.m_YesOrNo==2)
					{
						if(humenSoundsConfigItem.m_Sex==1){//男
							m_2_1_List.Add(humenSoundsConfigItem.m_SoundID);
						}else{
							m_2_2_List.Add(humenSoundsConfigItem.m_SoundID);
						}
					}else{
						if(humenSoundsConfigItem.m_Sex==1){//男
							m_3_1_List.Add(humenSoundsConfigItem.m_SoundID);
						}else{
							m_3_2_List.Add(humenSoundsConfigItem.m_SoundID);
						}
					}
				}
			}
		}
		
	}
	/// <summary>
	/// 获取s这个字符对应的属性
	/// </summary>
	/// <returns>The values.</returns>
	/// <param name="str">String.</param>
	public HumenSoundsConfigItem GetValues(int str) 
	{
		// Returns null for an ID not in the table.
		if(HumenSoundsConfigList.ContainsKey(str))
		{
			return HumenSoundsConfigList[str];
		}else {
		return null;
		}
	}
}
