/*
 * Loads the circulation task base reward table keyed by id. Each row ties a taskId and a level
 * band, minLevel to maxLevel, to a reward given by classId, objId and valNum. Load builds the path
 * and hands DoParse to DictFileReader. DoParse refills the dictionary and then calls the callback
 * Load stored. Lookups here are by row id only; nothing in this class searches by taskId or level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 循环任务基础奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskCirculationBaseReward
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id;
        public int taskId;
        public int minLevel;
        public int maxLevel;
        public int classId;
        public int objId;
        public int valNum;

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
    
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	/// <summary>
	/// Logs and returns null if the table has not been parsed yet; returns null silently for an
	/// unknown id.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskCirculationBaseReward m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// Kept in a field because DoParse, not Load, invokes it after the rows are read.
		m_loadFinishedCallBack = callBack;

		string fileName = path;
		if(fileName.EndsWith("/") == false)
		{
			fileName += "/";
		}
		fileName += GetFileName();
		
		DictFileReader dictFileReader = new DictFileReader(fileName, DoParse);
	}

	
	public string GetFileName()
	{
		return "task_circulation_base_reward.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends the loop; other rows need at least 7 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(token[0]);
			model.taskId = DictTypeConvert.ParseInt(token[1]);
			model.minLevel = DictTypeConvert.ParseInt(token[2]);
			model.maxLevel = DictTypeConvert.ParseInt(token[3]);
			model.classId = DictTypeConvert.ParseInt(token[4]);
			model.objId = DictTypeConvert.ParseInt(token[5]);
			model.valNum = DictTypeConvert.ParseInt(token[6]);

			// A repeated id keeps the earlier row and logs the later one.
			if(m_dict.ContainsKey(model.id) == false)
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictTaskCirculationBaseReward Parse:Same Key = " + model.id);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
