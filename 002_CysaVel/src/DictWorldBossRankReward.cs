/*
 * Loads world boss settlement reward rows from world_boss_rank_reward.txt into a dictionary keyed
 * by id, each giving a kill flag, a rank range and a list of reward ints. Load joins the folder
 * and file name and passes DoParse to a DictFileReader. DoParse turns each row's five cells into a
 * Model, then calls the stored callback with the file name.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界BOSS结算奖励
/// </summary>
public class DictWorldBossRankReward
{
	[Serializable]
	public class Model
	{
		public int id; // 状态 
		public int isKill; // 是否击杀 0 未杀 1 杀死 
		public int minRank; // 结算排名最低名次 
		public int maxRank; // 结算排名最高名次 
		public List<int> rankRewards; // [结算排名奖励] 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// rankRewards is shared by reference between the clone and the stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictWorldBossRankReward()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldBossRankReward m_dict Is Null");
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
		return "world_boss_rank_reward.txt";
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
			model.id = DictTypeConvert.ParseInt(content[0]);
			model.isKill = DictTypeConvert.ParseInt(content[1]);
			// minRank and maxRank are stored as read. Lookups here go by id only, so callers must
			// scan Dict to find the row for a given rank and isKill value.
			model.minRank = DictTypeConvert.ParseInt(content[2]);
			model.maxRank = DictTypeConvert.ParseInt(content[3]);
			model.rankRewards = DictTypeConvert.ParseArrayInt(content[4]);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictWorldBossRankReward Parse:Same Key = " + model.id);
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
