/*
 * Builds the HistoryConfig question table once, in the constructor run by the static Instance.
 * Entries are keyed by ID, each with a question, a correct answer and three wrong answers, and
 * GetValues looks them up.
 */
using UnityEngine;
using System.Collections.Generic;

public class HistoryConfigItem
{
		//一部分内容
	public int m_ID;
	public string m_Question;
	public string m_Correct;
	public string m_Wrong1;
	public string m_Wrong2;
	public string m_Wrong3;
	
}
public class HistoryConfig : CSVHelper
{
	public Dictionary<int ,HistoryConfigItem> HistoryConfigList =new Dictionary<int, HistoryConfigItem>();
	
	//全局唯一的静态函数,通过它赋值给类的实例
	public static HistoryConfig Instance =new HistoryConfig();
	
	//构造函数
	private HistoryConfig()
	{
	    
		//所有表格内容
		string strList = GetStrList("HistoryConfig");
	
		if(!string.IsNullOrEmpty(strList))
		{
			HistoryConfigList.Clear();
			string[] strs = strList.Split(new char[1]{'\n'});
			// Row 0 is the header and is skipped, as are rows left empty by Change_p2_n.
			for(int i=1;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// Every row must split into at least six comma fields. An unparsable ID
					// becomes 0, and a repeated ID throws from Dictionary.Add.
					string[] item = strs[i].Split(new char[1]{','});
			                   HistoryConfigItem encyclopediaConfigItem =new HistoryConfigItem();//建立对象

		                    //开始相应的内容，把这个转化成！！对象存放在这里
		                    int.TryParse(item[0],out encyclopediaConfigItem.m_ID);
		                     encyclopediaConfigItem.m_Question=item[1];
		                    encyclopediaConfigItem.m_Correct=item[2];
		                    encyclopediaConfigItem.m_Wrong1=item[3];
		                    encyclopediaConfigItem.m_Wrong2=item[4];
		                    encyclopediaConfigItem.m_Wrong3=item[5];
				
	                               //HistoryConfigItem把这些添加到了2重字符中了，好似房产证，名字和地址只能获得房产证号码一样
		                    HistoryConfigList.Add(encyclopediaConfigItem.m_ID,encyclopediaConfigItem);
				}
			}
		}
		
	}
	/// <summary>
	/// 获取s这个字符对应的属性
	/// </summary>
	/// <returns>The values.</returns>
	/// <param name="str">String.</param>
	public HistoryConfigItem GetValues(int str) 
	{
		// A missing ID yields null.
		if(HistoryConfigList.ContainsKey(str))
		{
			return HistoryConfigList[str];
		}else {
		return null;
		}
	}
}
