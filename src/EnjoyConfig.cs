/*
 * Reads the EnjoyConfig table into quiz entries keyed by ID when the static Instance is first
 * built. Each data row holds an ID, a question, a correct answer and three wrong answers, and
 * GetValues retrieves them.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnjoyConfigItem
{
		//一部分内容
	public int m_ID;
	public string m_Question;
	public string m_Correct;
	public string m_Wrong1;
	public string m_Wrong2;
	public string m_Wrong3;
	
}
public class EnjoyConfig : CSVHelper
{
	public Dictionary<int ,EnjoyConfigItem> EnjoyConfigList =new Dictionary<int, EnjoyConfigItem>();
	
	//全局唯一的静态函数,通过它赋值给类的实例
	public static EnjoyConfig Instance =new EnjoyConfig();
	
	//构造函数
	private EnjoyConfig()
	{
	    
		//所有表格内容
		string strList = GetStrList("EnjoyConfig");
	
		if(!string.IsNullOrEmpty(strList))
		{
			EnjoyConfigList.Clear();
			string[] strs = strList.Split(new char[1]{'\n'});
			// Index 1 skips the header line; blank rows after Change_p2_n are ignored.
			for(int i=1;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// Fields are split on every comma, so each row must supply six fields. An ID
					// that does not parse is stored as 0, and a duplicate ID throws from
					// Dictionary.Add.
					string[] item = strs[i].Split(new char[1]{','});
			                   EnjoyConfigItem encyclopediaConfigItem =new EnjoyConfigItem();//建立对象

		                    //开始相应的内容，把这个转化成！！对象存放在这里
		                    int.TryParse(item[0],out encyclopediaConfigItem.m_ID);
		                     encyclopediaConfigItem.m_Question=item[1];
		                    encyclopediaConfigItem.m_Correct=item[2];
		                    encyclopediaConfigItem.m_Wrong1=item[3];
		                    encyclopediaConfigItem.m_Wrong2=item[4];
		                    encyclopediaConfigItem.m_Wrong3=item[5];
				
	                               //EnjoyConfigItem把这些添加到了2重字符中了，好似房产证，名字和地址只能获得房产证号码一样
		                    EnjoyConfigList.Add(encyclopediaConfigItem.m_ID,encyclopediaConfigItem);
				}
			}
		}
		
	}
	/// <summary>
	/// 获取s这个字符对应的属性
	/// </summary>
	/// <returns>The values.</returns>
	/// <param name="str">String.</param>
	public EnjoyConfigItem GetValues(int str) 
	{
		// Returns null when the ID is absent.
		if(EnjoyConfigList.ContainsKey(str))
		{
			return EnjoyConfigList[str];
		}else {
		return null;
		}
	}
}
