/*
 * Loads a text table of id and title rows into a dictionary keyed by id, and serves lookups from
 * it. Load builds the path from a folder plus GetFileName and hands DoParse to a DictFileReader.
 * DoParse fills a new dictionary row by row, then reports the file name through the stored
 * callback if one was given. GetModel and Dict read that shared dictionary, which stays null until
 * DoParse has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 公会职称
/// </summary>
public class DictUnionPositionName
{
	[Serializable]
	public class Model
	{
		public int id; // 编号 
		public string post_desc; // 职称 

		/// <summary>
		/// 深拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// Both fields are an int and an immutable string, so the copy can be edited without
			// affecting the table entry.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictUnionPositionName()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictUnionPositionName m_dict Is Null");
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
		return "union_position_name.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] content = fileReader.ReadRow();
			if (content == null || content.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(content[0]);
			model.post_desc = DictTypeConvert.ParseTextString(content[1], null);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictUnionPositionName Parse:Same Key = " + model.id);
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
