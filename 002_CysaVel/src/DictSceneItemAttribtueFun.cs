/*
 * Loads scene_item_attribtue_fun.txt into records keyed by id, each tying a good_id to a cool_down
 * and a list of buff ids, and groups records by good_id on demand. GetList_goodId builds that
 * grouping through InitCache the first time it runs, reading Dict, so loading must finish first.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneItemAttribtueFun
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneItemAttribtueFun()
	{
	}
	
	#region Access
	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}
	
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictSceneItemAttribtueFun m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		
		return null;
	}
	#endregion
	
	#region Load
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		
		string fileStr = path;
		if(!fileStr.EndsWith("/"))
		{
			fileStr += "/";
		}
		fileStr += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(fileStr, DoParse);
	}
	public string GetFileName()
	{
		return "scene_item_attribtue_fun.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			// Rows need four columns; cool_down is read as a double and buff_id as an integer
			// list.
			string[] s = fileReader.ReadRow();
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.good_id = DictTypeConvert.ParseInt(s[1]);
			model.cool_down = DictTypeConvert.ParseDouble(s[2]);
			model.buff_id = DictTypeConvert.ParseArrayInt(s[3]);

			// The first row for each id is kept, and later repeats are logged.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneItemAttribtueFun Parse:Same Key = " + model.id);
			}
		}
		
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
	#endregion
	
	#region Model/Enumerator
	[System.Serializable]
	public class Model
	{
		public int id;
		public int good_id;
		public double cool_down;
		public List<int> buff_id;
		
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion
	
	#region 缓存
	
	/// <summary>
	/// Maps good_id to its records; it is null until first use and is not rebuilt by a later
	/// DoParse unless InitCache is called.
	/// </summary>
	Dictionary<int, List<Model>> m_cache_dict = null;
	
	public List<Model> GetList_goodId(int good_id)
	{
		if(m_cache_dict == null)
		{
			InitCache();
		}
		
		// Several records may share a good_id, so a list comes back; a good_id with no records
		// yields a new empty list, not a cached one.
		if(m_cache_dict.ContainsKey(good_id))
		{
			return m_cache_dict[good_id];
		}
		return new List<Model>();
	}
	public void InitCache()
	{
		m_cache_dict = new Dictionary<int, List<Model>>();
		
		foreach(Model model in Dict.Values)
		{
			if(!m_cache_dict.ContainsKey(model.good_id))
			{
				m_cache_dict[model.good_id] = new List<Model>();
			}
			
			m_cache_dict[model.good_id].Add(model);
		}
	}
	#endregion
}
