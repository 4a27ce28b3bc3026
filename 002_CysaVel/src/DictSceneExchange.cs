/*
 * Loads scene_exchange.txt, whose rows link a previous scene id to a target scene id along with
 * position ids, and answers queries over those links. DoParse fills m_dict by id. GetPoint and
 * GetTargetPoint filter the whole table and remember each result in m_cache_dict_enemy under a
 * string key, while GetTransPoint groups records by previous scene in m_cache_transpoint on first
 * use. All three read Dict, so they must run only after parsing has filled it.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneExchange
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneExchange()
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
			Debug.LogError("DictSceneExchange m_dict Is Null");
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
		return "scene_exchange.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		// Each row needs seven columns; column 2 is parsed as an integer list into
		// path_position_id.
		while(true)
		{
			string[] s = fileReader.ReadRow();
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.pre_sence_id = DictTypeConvert.ParseInt(s[1]);
			model.path_position_id = DictTypeConvert.ParseArrayInt(s[2]);
			model.target_sence_id = DictTypeConvert.ParseInt(s[3]);
			model.jinguo_position_id = DictTypeConvert.ParseInt(s[4]);
			model.qiguo_position_id = DictTypeConvert.ParseInt(s[5]);
			model.zhongli_position_id = DictTypeConvert.ParseInt(s[6]);

			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneExchange Parse:Same Key = " + model.id);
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
		public int pre_sence_id;
		public List<int> path_position_id;
		public int target_sence_id;
		public int jinguo_position_id;
		public int qiguo_position_id;
		public int zhongli_position_id;
		
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion

	#region 其他方法
	/// <summary>
	/// Shared by GetPoint and GetTargetPoint; entries are added but never removed by the shown
	/// methods.
	/// </summary>
	private Dictionary<string, List<Model>> m_cache_dict_enemy = null;
	/// <summary>
	/// 查询转点
	/// </summary>
	/// <returns>The point.</returns>
	/// <param name="pre_SceneID">前一个场景.</param>
	/// <param name="target_SceneID">当前场景.</param>
	public List<Model> GetPoint(int pre_SceneID, int target_SceneID)
	{
		if(m_cache_dict_enemy == null)
		{
			m_cache_dict_enemy = new Dictionary<string, List<Model>>();
		}
		
		// For example, pre 3 and target 7 give the key "3|7".
		string key = pre_SceneID + "|" + target_SceneID;
		if(m_cache_dict_enemy.ContainsKey(key))
		{
			return m_cache_dict_enemy[key];
		}

		List<Model> modelList = new List<Model>();
		// Scans every record; an empty match is still cached, so later calls for the same pair
		// return that same empty list.
		foreach(Model model in Dict.Values)
		{
			if(model.pre_sence_id == pre_SceneID && model.target_sence_id == target_SceneID)
			{
				modelList.Add(model);
			}
		}

		m_cache_dict_enemy.Add(key, modelList);
		return modelList;
	}

	/// <summary>
	/// 查询目标场景的进入坐标点(默认都是-1的进入点)
	/// </summary>
	/// <returns>The point.</returns>
	/// <param name="target_SceneID">目标场景.</param>
	public List<Model> GetTargetPoint(int target_SceneID)
	{
		if(m_cache_dict_enemy == null)
		{
			m_cache_dict_enemy = new Dictionary<string, List<Model>>();
		}
		
		// The int -1 becomes text through the concatenation, so target 7 gives the key "-1|7", the
		// same form GetPoint uses.
		string key = -1 + "|" + target_SceneID;
		if(m_cache_dict_enemy.ContainsKey(key))
		{
			return m_cache_dict_enemy[key];
		}
		
		List<Model> modelList = new List<Model>();
		foreach(Model model in Dict.Values)
		{
			// Matches on the target scene only; pre_sence_id is not checked here.
			if(model.target_sence_id == target_SceneID)
			{
				modelList.Add(model);
			}
		}
		
		m_cache_dict_enemy.Add(key, modelList);
		return modelList;
	}
	#endregion

	#region Cache
	Dictionary<int, List<Model>> m_cache_transpoint = null;

	private void LoadTransPoint()
	{
		m_cache_transpoint = new Dictionary<int, List<Model>>();
		foreach(Model model in Dict.Values)
		{
			// Groups by pre_sence_id, so each list holds the records whose previous scene is that
			// id.
			if (!m_cache_transpoint.ContainsKey(model.pre_sence_id)) {
				m_cache_transpoint.Add(model.pre_sence_id, new List<Model>());
			}
			List<Model> trans = m_cache_transpoint[model.pre_sence_id];
			trans.Add(model);
		}
	}

	public List<Model> GetTransPoint(int sceneId)
	{
		if(m_cache_transpoint == null)
		{
			LoadTransPoint();
		}
		// An unknown scene returns a new empty list, while a known one returns the cached list
		// that all callers share.
		if (!m_cache_transpoint.ContainsKey (sceneId)) {
			return new List<Model>();
		}
		return m_cache_transpoint[sceneId];
	}
	#endregion
}
