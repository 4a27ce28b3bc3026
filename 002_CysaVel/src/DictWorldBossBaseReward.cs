/*
 * Loads world boss participation reward rows from world_boss_base_reward.txt into a dictionary
 * keyed by id, each with a level range and a list of reward ints. Load joins the path and file
 * name and passes DoParse to a DictFileReader. DoParse builds the dictionary, then reports the
 * file name through the stored callback if one was given.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界BOSS参与奖励
/// </summary>
public class DictWorldBossBaseReward
{
	[Serializable]
	public class Model
	{
		public int id; // 状态 
		public int minLevel; // 参与奖励最低等级 
		public int maxLevel; // 参与奖励最高等级 
		public List<int> jionRewards; // [参与奖励] 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// jionRewards is the same List instance in the clone and in the stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictWorldBossBaseReward()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldBossBaseReward m_dict Is Null");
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
		return "world_boss_base_reward.txt";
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
			// minLevel and maxLevel are stored as read. Nothing here checks that minLevel does not
			// exceed maxLevel, or that ranges across rows do not overlap.
			model.minLevel = DictTypeConvert.ParseInt(content[1]);
			model.maxLevel = DictTypeConvert.ParseInt(content[2]);
			model.jionRewards = DictTypeConvert.ParseArrayInt(content[3]);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictWorldBossBaseReward Parse:Same Key = " + model.id);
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
