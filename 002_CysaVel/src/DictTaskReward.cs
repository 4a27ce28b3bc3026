/*
 * Loads the task reward table, keyed by taskRewardId, where each id maps to a single reward given
 * by rewardClassId, rewardObjId and rewardValNum. Load builds the path and hands DoParse to
 * DictFileReader. DoParse rebuilds the dictionary and then calls the stored callback.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskReward
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int taskRewardId;
        public int rewardClassId;
        public int rewardObjId;
        public int rewardValNum;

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
	/// Returns null before loading, with an error log, or for an unknown taskRewardId, without one.
	/// </summary>
	public Model GetModel(int taskRewardId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskReward m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(taskRewardId))
		{
			return m_dict[taskRewardId];
		}
		
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// Kept for DoParse, which fires it once parsing is done.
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
		return "task_reward.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends the loop; other rows need at least 4 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskRewardId = DictTypeConvert.ParseInt(token[0]);
			model.rewardClassId = DictTypeConvert.ParseInt(token[1]);
			model.rewardObjId = DictTypeConvert.ParseInt(token[2]);
			model.rewardValNum = DictTypeConvert.ParseInt(token[3]);

			// Because the key is unique, a second row with the same taskRewardId is logged and
			// discarded rather than adding a second reward.
			if(m_dict.ContainsKey(model.taskRewardId) == false)
			{
				m_dict.Add(model.taskRewardId, model);
			}
			else
			{
				Debug.LogError("DictTaskReward Parse:Same Key = " + model.taskRewardId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
