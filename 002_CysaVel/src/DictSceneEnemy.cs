/*
 * Loads the scene_enemy.txt table into enemy records keyed by id and answers lookups by id, by
 * scene and by task enemy type. Load builds the file path and hands DoParse to a DictFileReader.
 * DoParse turns each row into a Model, fills m_dict, and then reports the file name through the
 * stored callback. GetSceneEnemyInScene and GetTaskEnemy each build a grouping of the same Model
 * objects on first use, so m_dict must be filled before either is first called.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneEnemy
{
	/// <summary>
	/// Holds the parsed rows keyed by Model.id; it stays null until DoParse runs, which GetModel
	/// checks for.
	/// </summary>
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneEnemy()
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
	/// Returns null both when nothing is loaded (with an error log) and when the id is absent, so a
	/// caller cannot tell the two cases apart from the result alone.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictSceneEnemy m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		
		return null;
	}
	#endregion
	
	#region 利用本类自己的文件读取传输工具读取文本
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		
		string fileStr = path;
		// Adds a separator only when it is missing, so both "data" and "data/" become
		// "data/scene_enemy.txt".
		if(!fileStr.EndsWith("/"))
		{
			fileStr += "/";
		}
		fileStr += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(fileStr, DoParse);
	}
	public string GetFileName()
	{
		return "scene_enemy.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		// Reads rows until ReadRow yields null or an empty array; each row needs at least 20
		// columns, since indices 0 to 19 are read and a shorter row throws
		// IndexOutOfRangeException.
		while(true)
		{
			string[] s = fileReader.ReadRow();
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.scene_id = DictTypeConvert.ParseInt(s[1]);
			model.heroid = DictTypeConvert.ParseInt(s[2]);
			model.campType = DictTypeConvert.ParseInt(s[3]);
			model.partUnitIDs = DictTypeConvert.ParseArrayInt(s[4]);
			model.commonMonsterSkillID = DictTypeConvert.ParseArrayInt(s[5]);
			model.commonMonsterID = DictTypeConvert.ParseInt(s[6]);
			model.position_id = DictTypeConvert.ParseInt(s[7]);
			model.aidata_id = DictTypeConvert.ParseInt(s[8]);
			model.born_id = DictTypeConvert.ParseInt(s[9]);
			model.refreshTime = DictTypeConvert.ParseDouble(s[10]);
			model.AIClass = DictTypeConvert.ParseInt(s[11]);
			model.moveRadiu = DictTypeConvert.ParseDouble(s[12]);
			model.leaveBattleRadiu = DictTypeConvert.ParseDouble(s[13]);
			model.enemyType = DictTypeConvert.ParseInt(s[14]);
			model.taskEnemyType = DictTypeConvert.ParseInt(s[15]);
			model.name = DictTypeConvert.ParseTextString(s[16]);
			model.bubbles = DictTypeConvert.ParseArrayInt(s[17]);
			model.radius = DictTypeConvert.ParseDouble(s[18]);
			model.activeAttack = DictTypeConvert.ParseInt(s[19]);

			// The first row with a given id is kept; later rows with the same id are logged and
			// dropped.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneEnemy Parse:Same Key = " + model.id);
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
		public int heroid;
		public int campType;	//0中立、1我方、2敌方
		public List<int> partUnitIDs;
		public List<int> commonMonsterSkillID;
		public int commonMonsterID;
		public int position_id;
		public int aidata_id;
		public int born_id;
		public double refreshTime;		//复活的时间, -1表示不复活
		public int AIClass;
		public double moveRadiu;		//巡逻半径
		public double leaveBattleRadiu;	//脱战半径
		public int enemyType;
		public int taskEnemyType;
		public string name;
		public List<int> bubbles;
		public double radius;	//半径
		public int activeAttack; //是否主动攻击1,是2，否
		
		/// <summary>
		/// Makes a shallow copy: the List fields such as partUnitIDs and bubbles are shared with
		/// the original, not duplicated.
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
	/// Gets the scene enemy in scene.
	/// </summary>
	/// <returns>The scene enemy in scene.</returns>
	/// <param name="sceneID">Scene I.</param>
	public List<Model> GetSceneEnemyInScene(int sceneID)
	{
		// The grouping is built once; a later DoParse does not rebuild it unless InitCache is
		// called again.
		if(m_cache_dict == null)
		{
			InitCache();
		}
		
		if(m_cache_dict.ContainsKey(sceneID))
		{
			// Returns the cached list itself, so a caller that changes it changes what later calls
			// return; a missing scene gets a new empty list instead.
			return m_cache_dict[sceneID];
		}

		return new List<Model>();
	}
	public void InitCache()
	{
		m_cache_dict = new Dictionary<int, List<Model>>();

		// Dict.Values throws NullReferenceException if nothing has been loaded yet.
		foreach(Model enemyModel in Dict.Values)
		{
			if(!m_cache_dict.ContainsKey(enemyModel.scene_id))
			{
				m_cache_dict[enemyModel.scene_id] = new List<Model>();
			}

			m_cache_dict[enemyModel.scene_id].Add(enemyModel);
		}
	}
	


	Dictionary<int, List<Model>> m_task_cache_dict = null;
	
	/// <summary>
	/// Gets the task enemy.
	/// </summary>
	/// <returns>The task enemy.</returns>
	/// <param name="taskEnemyType">Task enemy type.</param>
	public List<Model> GetTaskEnemy(int taskEnemyType)
	{
		if(m_task_cache_dict == null)
		{
			InitTaskCache();
		}
		
		if(m_task_cache_dict.ContainsKey(taskEnemyType))
		{
			return m_task_cache_dict[taskEnemyType];
		}
		
		return new List<Model>();
	}
	public void InitTaskCache()
	{
		m_task_cache_dict = new Dictionary<int, List<Model>>();
		
		foreach(Model enemyModel in Dict.Values)
		{
			if(!m_task_cache_dict.ContainsKey(enemyModel.taskEnemyType))
			{
				m_task_cache_dict[enemyModel.taskEnemyType] = new List<Model>();
			}
			
			// Groups by taskEnemyType the same way InitCache groups by scene_id, sharing the Model
			// objects with m_dict.
			m_task_cache_dict[enemyModel.taskEnemyType].Add(enemyModel);
		}
	}
	#endregion

}
