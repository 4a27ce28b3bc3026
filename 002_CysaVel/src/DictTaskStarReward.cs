/*
 * Loads the task star reward table keyed by taskStarRewardId. Each row gives a reward for a task
 * type, a star count and a level band. Load and DoParse fill the dictionary and then fire the
 * stored callback, as in the other tables. GetReward then selects the rows that apply to the
 * current player's level for a given task type and star count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务星级奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskStarReward
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int taskStarRewardId;
        public int taskType;
        public int minLevel;
        public int maxLevel;
        public int star;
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
	/// Null before loading, with an error log, or for an unknown id, with no log.
	/// </summary>
	public Model GetModel(int taskStarRewardId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskStarReward m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(taskStarRewardId))
		{
			return m_dict[taskStarRewardId];
		}
		
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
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
		return "task_star_reward.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends parsing; other rows need at least 8 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskStarRewardId = DictTypeConvert.ParseInt(token[0]);
			model.taskType = DictTypeConvert.ParseInt(token[1]);
			model.minLevel = DictTypeConvert.ParseInt(token[2]);
			model.maxLevel = DictTypeConvert.ParseInt(token[3]);
			model.star = DictTypeConvert.ParseInt(token[4]);
			model.rewardClassId = DictTypeConvert.ParseInt(token[5]);
			model.rewardObjId = DictTypeConvert.ParseInt(token[6]);
			model.rewardValNum = DictTypeConvert.ParseInt(token[7]);

			// The first row per id wins; repeats are logged.
			if(m_dict.ContainsKey(model.taskStarRewardId) == false)
			{
				m_dict.Add(model.taskStarRewardId, model);
			}
			else
			{
				Debug.LogError("DictTaskStarReward Parse:Same Key = " + model.taskStarRewardId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	/// <summary>
	/// Collects every row whose taskType and star match exactly and whose minLevel to maxLevel band
	/// includes the current player's level, with both ends inclusive. For example, at level 30 a
	/// row with minLevel 20 and maxLevel 30 matches, and one with minLevel 31 does not. It reads
	/// DictDataManager.Instance.dictTaskStarReward rather than this instance's m_dict, so that
	/// table must be loaded and a current player set. It returns a new list, which is empty when
	/// nothing matches.
	/// </summary>
	public List<Model> GetReward(int taskType,int star)
	{
		List<Model> list=new List<Model>();
		int myLevel=CysaVel.UserManager.Instance.CurPlayer.Level;
		foreach (var data in DictDataManager.Instance.dictTaskStarReward.Dict.Values) {
			if(data.taskType!=taskType)continue;
			if(data.star!=star)continue;
			if(myLevel<data.minLevel||myLevel>data.maxLevel)continue;
			list.Add(data);
		}

		return list;
	}
}
