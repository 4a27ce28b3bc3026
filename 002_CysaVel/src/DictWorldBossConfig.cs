/*
 * Loads id and value rows from world_boss_config.txt into a dictionary keyed by id. Load builds
 * the path from the folder and GetFileName and hands DoParse to a DictFileReader. DoParse fills a
 * new dictionary until it meets a null or empty row, then calls the stored callback with the file
 * name.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界BOSS配置表
/// </summary>
public class DictWorldBossConfig
{
	[Serializable]
	public class Model
	{
		public int id; // 编号 
		public string nameValue; // name值 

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

	public DictWorldBossConfig()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	/// <summary>
	/// Callers get null in two cases: the table has not been parsed yet, which also logs an error,
	/// or the id has no row.
	/// </summary>
	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldBossConfig m_dict Is Null");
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
		return "world_boss_config.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		// Each parse starts from an empty dictionary, so a second Load replaces all earlier
		// entries.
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
			model.nameValue = DictTypeConvert.ParseString(content[1]);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictWorldBossConfig Parse:Same Key = " + model.id);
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
