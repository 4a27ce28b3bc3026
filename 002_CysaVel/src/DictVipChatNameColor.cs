/*
 * Loads rows of id, color text and color name from vip_chat_name_color.txt into a dictionary keyed
 * by id. Load joins the folder and file name and passes DoParse to a DictFileReader. DoParse
 * rebuilds the dictionary, then notifies the stored callback with the file name. GetModel returns
 * null in two cases: before loading, with an error log, and for an unknown id, without one.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// VIP在世界聊天的昵称颜色 
/// </summary>
public class DictVipChatNameColor
{
	[Serializable]
	public class Model
	{
		public int id; // id 
		public string color; // 颜色RGB 
		public string colorName; // 颜色名称 

		/// <summary>
		/// 深拷贝
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictVipChatNameColor()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictVipChatNameColor m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string newPath = path;
		if (!newPath.EndsWith("/"))
		{
			newPath += "/";
		}
		newPath += GetFileName();
		DictFileReader reader = new DictFileReader(newPath, DoParse);
	}

	public string GetFileName()
	{
		return "vip_chat_name_color.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			// Reading stops at the first null or empty row. Every row before it needs at least
			// three cells, because index 2 is read unconditionally.
			string[] content = fileReader.ReadRow();
			if (content == null || content.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(content[0]);
			model.color = DictTypeConvert.ParseString(content[1]);
			model.colorName = DictTypeConvert.ParseString(content[2]);
			// Duplicate ids log an error and are dropped, so the first row for an id wins.
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictVipChatNameColor Parse:Same Key = " + model.id);
			}
			else
			{
				m_dict.Add(model.id, model);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
