/*
 * Loads the EncyclopediaConfig table into a dictionary of quiz entries keyed by ID, once, when the
 * static Instance is created. GetValues then looks entries up. Each row after the header becomes
 * an ID, a question, a correct answer and three wrong answers.
 */
using UnityEngine;
using System.Collections.Generic;

public class EncyclopediaConfigItem
{
		//一部分内容
	public int m_ID;
	public string m_Question;
	public string m_Correct;
	public string m_Wrong1;
	public string m_Wrong2;
	public string m_Wrong3;
	
}
public class EncyclopediaConfig : CSVHelper
{
	public Dictionary<int ,EncyclopediaConfigItem> EncyclopediaConfigList =new Dictionary<int, EncyclopediaConfigItem>();
	
	//全局唯一的静态函数,通过它赋值给类的实例
	public static EncyclopediaConfig Instance =new EncyclopediaConfig();
	
	//构造函数
	private EncyclopediaConfig()
	{
	    
		//所有表格内容
		string strList = GetStrList("EncyclopediaConfig");
	
		if(!string.IsNullOrEmpty(strList))
		{
			EncyclopediaConfigList.Clear();
			string[] strs = strList.Split(new char[1]{'\n'});
			// Starts at 1 to skip the header row; rows that are empty after Change_p2_n are
			// skipped.
			for(int i=1;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// A row needs at least six comma-separated fields, and a comma inside a text
					// shifts the later columns. An ID that fails to parse becomes 0, and a
					// repeated ID makes Dictionary.Add throw, which stops the load.
					string[] item = strs[i].Split(new char[1]{','});
			                   EncyclopediaConfigItem encyclopediaConfigItem =new EncyclopediaConfigItem();//建立对象

		                    //开始相应的内容，把这个转化成！！对象存放在这里
		                    int.TryParse(item[0],out encyclopediaConfigItem.m_ID);
		                     encyclopediaConfigItem.m_Question=item[1];
		                    encyclopediaConfigItem.m_Correct=item[2];
		                    encyclopediaConfigItem.m_Wrong1=item[3];
		                    encyclopediaConfigItem.m_Wrong2=item[4];
		                    encyclopediaConfigItem.m_Wrong3=item[5];
				
	                               //EncyclopediaConfigItem把这些添加到了2重字符中了，好似房产证，名字和地址只能获得房产证号码一样
		                    EncyclopediaConfigList.Add(encyclopediaConfigItem.m_ID,encyclopediaConfigItem);
				}
			}
		}
		
	}
	/// <summary>
	/// 获取s这个字符对应的属性
	/// </summary>
	/// <returns>The values.</returns>
	/// <param name="str">String.</param>
	public EncyclopediaConfigItem GetValues(int str) 
	{
		// An unknown ID returns null rather than throwing, so callers must check the result.
		if(EncyclopediaConfigList.ContainsKey(str))
		{
			return EncyclopediaConfigList[str];
		}else {
		return null;
		}
	}
}
