/*
 * Loads every text asset in the Resources folder CSVConfigs into a static dictionary keyed by
 * asset name, and hands out a config's raw text by that name. Each new instance clears the
 * dictionary and loads it again, so the latest instance decides its contents. Change_p2_n turns
 * every "/p" marker in a string into a newline.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class CSVHelper
{
    private string[] m_rows;
    private string[] m_str;
    public List<string> Crows = new List<string>();
    public CSVHelper()
    {
        m_CSVlistAll.Clear();
        Initialize();
    }
    /// <summary>
    /// Shared by all instances; assets with empty text are skipped, and two assets with the same
    /// name would make Add throw.
    /// </summary>
    public static Dictionary<string, string> m_CSVlistAll = new Dictionary<string, string>();
    private void Initialize()
    {
        UnityEngine.Object[] objs = Resources.LoadAll(@"CSVConfigs");
        for (int i = 0; i < objs.Length; i++)
        {
            TextAsset text = objs[i] as TextAsset;
            if (text)
            {
                if (!string.IsNullOrEmpty(text.text))
                    m_CSVlistAll.Add(text.name, text.text);
            }
            else Debug.LogError("Does not exist '" + (i) + "' config!");
        }
    }
    /// <summary>
    /// Logs an error and returns an empty string when no asset of that name was loaded.
    /// </summary>
    public string GetStrList(string strName)
    {
        if (m_CSVlistAll.ContainsKey(strName))
            return m_CSVlistAll[strName];
        else Debug.LogError("Does not exist '" + strName + "'!");
        return string.Empty;
    }
    public static string Change_p2_n(string m_str)
    {
        if (m_str.Contains("/p"))
        {
            m_str = m_str.Replace("/p", "\n");
        }
        return m_str;
    }
}
