/*
 * Fills MusicConfigList from the MusicConfig table when the static Instance is constructed. Each
 * row maps its ID to a question, a correct answer and three wrong answers, retrieved through
 * GetValues.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicConfigItem
{
		//一部分内容
	public int m_ID;
	public string m_Question;
	public string m_Correct;
	public string m_Wrong1;
	public string m_Wrong2;
	public string m_Wrong3;
	
	
}
public class MusicConfig : CSVHelper
{
	public Dictionary<int ,MusicConfigItem> MusicConfigList =new Dictionary<int, MusicConfigItem>();
	
	//全局唯一的静态函数,通过它赋值给类的实例
	public static MusicConfig Instance =new MusicConfig();
	
	//构造函数
	private MusicConfig()
	{
	    
		//所有表格内容
		string strList = GetStrList("MusicConfig");
	
		if(!string.IsNullOrEmpty(strList))
		{
			MusicConfigList.Clear();
			string[] strs = strList.Split(new char[1]{'\n'});
			// Begins at 1 so the header row is not loaded; empty rows are dropped.
			for(int i=1;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// Needs six comma-separated fields per row. A bad ID parses to 0, and
					// duplicate IDs throw on Add.
					string[] item = strs[i].Split(new char[1]{','});
			                   MusicConfigItem musicConfigItem =new MusicConfigItem();//建立对象

		                    //开始相应的内容，把这个转化成！！对象存放在这里
		                    int.TryParse(item[0],out musicConfigItem.m_ID);
		                     musicConfigItem.m_Question=item[1];
		                    musicConfigItem.m_Correct=item[2];
		                    musicConfigItem.m_Wrong1=item[3];
		                    musicConfigItem.m_Wrong2=item[4];
		                    musicConfigItem.m_Wrong3=item[5];
				
	                               //MusicConfigItem把这些添加到了2重字符中了，好似房产证，名字和地址只能获得房产证号码一样
		                    MusicConfigList.Add(musicConfigItem.m_ID,musicConfigItem);
				}
			}
		}
		
	}
	/// <summary>
	/// 获取s这个字符对应的属性
	/// </summary>
	/// <returns>The values.</returns>
	/// <param name="str">String.</param>
	public MusicConfigItem GetValues(int str) 
	{
		// Null signals that the ID is not in the table.
		if(MusicConfigList.ContainsKey(str))
		{
			return MusicConfigList[str];
		}else {
		return null;
		}
	}
}
