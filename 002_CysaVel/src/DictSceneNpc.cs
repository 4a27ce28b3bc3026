/*
 * Loads scene_npc.txt into NPC records keyed by id and lists the NPCs of a scene. Load and DoParse
 * work as in the other tables, filling m_dict and then passing the file name to the callback.
 * GetSceneNpcInScene groups the same Model objects by scene_id through InitCache the first time it
 * is called.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneNpc
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneNpc()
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
	
	/// <summary>
	/// Null means either that nothing is loaded, which is logged, or that the id is unknown.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictSceneNpc m_dict Is Null");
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
		return "scene_npc.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] s = fileReader.ReadRow();
			// Each row needs twelve columns, indices 0 to 11; name and speak go through
			// ParseTextString, and speed goes through ParseDouble.
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.scene_id = DictTypeConvert.ParseInt(s[1]);
			model.name = DictTypeConvert.ParseTextString(s[2]);
			model.heroid = DictTypeConvert.ParseInt(s[3]);
			model.campType = DictTypeConvert.ParseInt(s[4]);
			model.speed = DictTypeConvert.ParseDouble(s[5]);
			model.position_id = DictTypeConvert.ParseInt(s[6]);
			model.aidata_id = DictTypeConvert.ParseInt(s[7]);
			model.born_id = DictTypeConvert.ParseInt(s[8]);
			model.AIClass = DictTypeConvert.ParseInt(s[9]);
			model.speak = DictTypeConvert.ParseTextString(s[10]);
			model.show = DictTypeConvert.ParseInt(s[11]);
			// Duplicate ids keep the earlier row and are logged.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneNpc Parse:Same Key = " + model.id);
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
		public int scene_id;
		public string name;
		public int heroid;
		public int campType;	//0中立、1我方、2敌方
		public double speed;
		public int position_id;
		public int aidata_id;
		public int born_id;
		public int AIClass;
		public string speak;
		public int show;
		
		/// <summary>
		/// Makes a shallow copy; every field is a number or a string, so editing the clone's fields
		/// leaves the original unchanged.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion
	
	#region 缓存
	
	Dictionary<int, List<Model>> m_cache_dict = null;
	
	/// <summary>
	/// Gets the scene npc in scene.
	/// </summary>
	/// <returns>The scene npc in scene.</returns>
	/// <param name="sceneID">Scene ID.</param>
	public List<Model> GetSceneNpcInScene(int sceneID)
	{
		// Built once; a later DoParse does not refresh it, and calling InitCache rebuilds it from
		// the current Dict.
		if(m_cache_dict == null)
		{
			InitCache();
		}
		
		if(m_cache_dict.ContainsKey(sceneID))
		{
			// Callers receive the cached list itself; scenes without NPCs get a fresh empty list.
			return m_cache_dict[sceneID];
		}
		return new List<Model>();
	}
	public void InitCache()
	{
		m_cache_dict = new Dictionary<int, List<Model>>();
		
		// Needs Dict to be filled; if it is null, Dict.Values throws NullReferenceException.
		foreach(Model model in Dict.Values)
		{
			if(!m_cache_dict.ContainsKey(model.scene_id))
			{
				m_cache_dict[model.scene_id] = new List<Model>();
			}
			
			m_cache_dict[model.scene_id].Add(model);
		}
	}
	#endregion
}
