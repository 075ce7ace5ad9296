/*
 * Loads key,value string pairs from the StringsConfig table into a dictionary once, when Instance
 * is created. GetString returns the value, or "UNKNOWN" for a missing key.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringsConfig : CSVHelper
{
	public Dictionary<string, string> NormalStrings = new Dictionary<string, string> ();
	//全局唯一的静态函数,通过它赋值给类的实例
	public static StringsConfig Instance = new StringsConfig();
	
	//构造函数
	private StringsConfig()
	{
		//所有表格内容
		string strList = GetStrList("StringsConfig");
		
		if(!string.IsNullOrEmpty(strList))
		{
			string[] strs = strList.Split(new char[1]{'\n'});
			// Unlike the question tables this starts at row 0, so the first line is loaded as a
			// pair too.
			for(int i=0;i<strs.Length;i++)
			{
				strs[i] = Change_p2_n(strs[i]);
				if(!string.IsNullOrEmpty(strs[i]))
				{
					// Only the first two fields are used, and a row without a comma throws on
					// item[1]. An empty key or value is logged and skipped, and a duplicate key
					// makes Add throw.
					string[] item = strs[i].Split(new char[1]{','});
					if(!string.IsNullOrEmpty(item[0])&&!string.IsNullOrEmpty(item[1]))
					{
						NormalStrings.Add(item[0],item[1]);
					}else
					{
						Debug.LogError(strs[i]+" is emperty.");
					}
				}
			}
		}
		
	}
	
	public string GetString(string str)
	{
		if (NormalStrings.ContainsKey (str)) {
						return NormalStrings [str];
				} 
		
		else {
						return "UNKNOWN";
				}
	}
}
