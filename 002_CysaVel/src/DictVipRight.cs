/*
 * Loads VIP privilege rows from vip_right.txt into a dictionary keyed by id. Load appends the file
 * name to the folder path and gives DoParse to a DictFileReader. DoParse converts each row into a
 * Model, drops later rows whose id was already seen, and finally passes the file name to the
 * stored callback.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// vip特权表
///             特权等级与key序号要求一致
/// </summary>
public class DictVipRight
{
	[Serializable]
	public class Model
	{
		public int id; // id 
		public string desc; // 描述 
		public int sort; // 排序 
		public List<string> vipParams; // vip参数 
		public string paramType; // 参数类型 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// vipParams is shared between the clone and the stored row, since MemberwiseClone
			// copies the list reference.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictVipRight()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictVipRight m_dict Is Null");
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
		return "vip_right.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		// Each parse replaces any earlier dictionary with a new one, so a reload discards rows
		// that are missing from the new file.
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
			model.desc = DictTypeConvert.ParseTextString(content[1], null);
			model.sort = DictTypeConvert.ParseInt(content[2]);
			model.vipParams = DictTypeConvert.ParseArrayString(content[3]);
			model.paramType = DictTypeConvert.ParseString(content[4]);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictVipRight Parse:Same Key = " + model.id);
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
