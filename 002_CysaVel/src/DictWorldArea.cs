/*
 * Loads world area rows from world_area.txt into a dictionary keyed by areaId. Each row holds the
 * area's name, scene, map position list, icon, level, PvP flag and scene name. Load joins the
 * folder and file name and passes DoParse to a DictFileReader. DoParse builds the dictionary from
 * rows until a null or empty one, then calls the stored callback with the file name.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界区域
/// </summary>
public class DictWorldArea
{
	[Serializable]
	public class Model
	{
		public int areaId; // 区域id 
		public string areaName; // 区域名称 
		public int sceneId; // 场景id 
		public List<double> worldMapPos; // [大陆图上位置] 
		public string icon_res; // icon资源 
		public int level; // 等级 
		public int isPvP; // 是否PVP 
		public string sceneName; // 场景名字 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// The clone shares its worldMapPos list with the stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictWorldArea()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int areaId)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldArea m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(areaId))
		{
			return m_dict[areaId];
		}
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string newPath = path;
		// Example: "Dict" becomes "Dict/world_area.txt", while "Dict/" keeps its single slash, so
		// no double slash appears.
		if (!newPath.EndsWith("/"))
		{
			newPath += "/";
		}
		newPath += GetFileName();
		DictFileReader reader = new DictFileReader(newPath, DoParse);
	}

	public string GetFileName()
	{
		return "world_area.txt";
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
			model.areaId = DictTypeConvert.ParseInt(content[0]);
			model.areaName = DictTypeConvert.ParseTextString(content[1], null);
			model.sceneId = DictTypeConvert.ParseInt(content[2]);
			// ParseArrayDouble fills worldMapPos from one cell as a list of doubles. Nothing here
			// checks how many values it holds, so code reading it must check the length.
			model.worldMapPos = DictTypeConvert.ParseArrayDouble(content[3]);
			model.icon_res = DictTypeConvert.ParseString(content[4]);
			model.level = DictTypeConvert.ParseInt(content[5]);
			model.isPvP = DictTypeConvert.ParseInt(content[6]);
			model.sceneName = DictTypeConvert.ParseString(content[7]);
			if (m_dict.ContainsKey(model.areaId))
			{
				UnityEngine.Debug.LogError("DictWorldArea Parse:Same Key = " + model.areaId);
			}
			else
			{
				m_dict.Add(model.areaId, model);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
