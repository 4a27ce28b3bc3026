/*
 * Loads key/value text tables from tab-separated files under a Dict path into one shared m_dict.
 * Load reads either all DITC_NUM numbered files or, when given a type, just text_<type>.txt.
 * GetModel derives that type from the key and reloads only when it differs from the type loaded
 * last. LoadLineDict separately keeps each file's raw lines, keyed by first column, in m_lineDict.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
#region ExportScriptFile
// <summary>
// DictText		
// </summary>
public class DictTextManager
{
	//文本种类的数量
	public const int DITC_NUM = 4;
	[Serializable]
	public class Model
	{
		// key
		public string key;
		// value
		public string value;
	}
	
	private static DictTextManager m_instance;
	public static DictTextManager Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new DictTextManager();
				m_instance.Init();
			}
			return m_instance;
		}
	}

	public static void Release()
	{
		// Only drops the reference, and the next Instance access builds a new manager with an
		// empty dictionary.
		m_instance = null;
	}
	
	private string m_currentKey = string.Empty;
	private char[] m_splitChars = new char[] {'\t'};
	
	private Dictionary<string, Model> m_dict;
	public Dictionary<string, Model> Dict
	{
		get{return m_dict;}
	}
	
	private Dictionary<string, string> m_lineDict;
	public Dictionary<string, string> LineDict
	{
		get{return m_lineDict;}
	}
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	private void Init()
	{
		m_dict = new Dictionary<string, Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack, string textId)
	{
		string tempPath = path;
		if(!tempPath.EndsWith("/"))
		{
			tempPath += "/";
		}
		// Every load replaces the table, so only one text type is held at a time.
		m_dict.Clear();
		m_loadFinishedCallBack = callBack;
		if(string.IsNullOrEmpty(textId))
		{
			// With DITC_NUM 4 this reads text.txt, text1.txt, text2.txt and text3.txt into the
			// same dictionary.
			for (int i = 0; i < DITC_NUM; i++)
			{
				DictFileReader reader = new DictFileReader(tempPath + GetFileName(i), DoParse);
			}
		}
		else
		{
			DictFileReader reader = new DictFileReader(tempPath + GetFileNameByType(textId), DoParse);
		}
	}

	public Model GetModel(string key, string otherkey = null)
	{
		if(m_dict == null)
		{
			m_dict = new Dictionary<string, Model>();
		}
		// The type is the part before the first "|". Key "item|5" with otherkey "en" gives
		// "item_en", which loads Dict/text_item_en.txt, and then the full key "item|5" is looked
		// up.
		int index = key.IndexOf('|');
		string typename = null;
		if(index >-1)
		{
			typename = key.Substring(0,index);
		}
		else
		{
			typename = key;
		}
		if(!string.IsNullOrEmpty(otherkey))
		{
			typename = string.Format("{0}_{1}", typename, otherkey);
		}

		// The derived type is compared with m_currentKey, so consecutive keys of one type reuse
		// the loaded table.
		if (!typename.Equals(m_currentKey))
		{
			Load("Dict/", null, typename);
			if(null != m_dict)
			{
				m_currentKey = typename;
				if(m_dict.ContainsKey(key))
				{
					return m_dict[key];
				}
				return null;	
			}
			return null;
		}
		else
		{
			if(m_dict.ContainsKey(key))
			{
				return m_dict[key];
			}
			return null;
		}
	}

	public string GetFileName(int index)
	{
		if(index == 0)
		{
			return "text.txt";
		}
		else
		{
			return "text" + index.ToString() + ".txt";
		}
	}
	public string GetFileNameByType(string type)
	{
		if(string.IsNullOrEmpty(type))
		{
			return "text.txt";
		}
		else
		{
			return string.Format("text_{0}.txt", type);
		}
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		do
		{
			string lineString = fileReader.ReadLine();
			// Only end of file stops parsing; a blank line splits into one empty key and is
			// skipped by the continue below.
			if(null == lineString)
				break;
			string[] values = lineString.Split(m_splitChars);
			if(null == values || values.Length <= 0)
				break;
			Model model = new Model();
			if(values.Length > 0)
			{
				model.key = DictTypeConvert.ParseString(values[0]);
				if(string.IsNullOrEmpty(model.key))
					continue;
			}
			// A line without a tab leaves value null.
			if(values.Length > 1)
			{
				model.value = DictTypeConvert.ParseString(values[1]);
			}
			if(!m_dict.ContainsKey(model.key))
			{
				m_dict.Add(model.key, model);
			}
			else
			{
				// On duplicate keys the first value stays, including when the same key appears in
				// two files read by one load.
				Debug.LogError("DictText Parse:Same Key = " + model.key);
			}
		}
		while(true);
		if(null != m_loadFinishedCallBack)
		{
			m_loadFinishedCallBack("text");
		}
	}

	public void LoadLineDict()
	{
		string path = "Dict/";
		if(!path.EndsWith("/"))
		{
			path += "/";
		}
		for (int i = 0; i < DITC_NUM; i++)
		{
			DictFileReader reader = new DictFileReader(path + GetFileName(i), DoReadLine);
		}
	}

	private int lineAmount;
	private void DoReadLine(DictFileReader fileReader)
	{
		lineAmount = 0;
		do
		{
			string lineString = fileReader.ReadLine();
			if(null == lineString || lineString.Length <= 0)
			{
				CysaVel.LogFact.Inst().LogMsg(lineAmount.ToString());
				break;
			}
			lineAmount++;
			int tabPos = lineString.IndexOf('\t');
			// A line without a tab ends reading of this file at once, without logging the count.
			if(tabPos <0)
				return;
			string lineKey = lineString.Substring(0,tabPos);
			if(null == LineDict)
				m_lineDict = new Dictionary<string, string>();
			// m_lineDict is shared by all files, so a repeated key keeps the first line seen.
			if(m_lineDict.ContainsKey(lineKey))
				Debug.LogError("Same key in the Dict:    "+ lineKey);
			else
				m_lineDict.Add(lineKey, lineString);
		} while(true);
	}
}
#endregion ExportScriptFile
