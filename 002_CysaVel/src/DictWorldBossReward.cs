/*
 * Loads single-reward rows from world_boss_reward.txt into a dictionary keyed by bossRewardId,
 * each naming one reward class, one object id and one amount. Load joins the folder and file name
 * and passes DoParse to a DictFileReader. DoParse builds the dictionary from rows until a null or
 * empty one, then reports the file name through the stored callback. GetModel and Dict read that
 * dictionary, which is null before parsing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界BOSS奖励 
/// </summary>
public class DictWorldBossReward
{
	[Serializable]
	public class Model
	{
		public int bossRewardId; // 奖励ID 
		public int rewardClassId; // [奖励类型] 0:Resource 1:None Resource 
		public int rewardObjId; // [ 奖励ID ] 0 类型 1:金币 2:钻石 3:铜钱 4:体力 5:VIP 1 经验 2 升级箱子 101:游戏币 102:PVP勋章 103:公会贡献积分 104:公会声望 105:试炼积分 6:mw_resource 表中的金钱 7:背包格子 8:角色格子 10:魔侦点 11:投石点 12:技能点 20:魔剑士碎片道具ID 30:挑战次数 31:箱子  
		public int rewardValNum; // [ 奖励数量 ] 

		/// <summary>
		/// 深拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// All four fields are ints, so the copy is fully independent of the stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictWorldBossReward()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int bossRewardId)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldBossReward m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(bossRewardId))
		{
			return m_dict[bossRewardId];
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
		return "world_boss_reward.txt";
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
			// Unlike the list-based reward tables, each cell here is a single int, so one row
			// holds exactly one reward.
			model.bossRewardId = DictTypeConvert.ParseInt(content[0]);
			model.rewardClassId = DictTypeConvert.ParseInt(content[1]);
			model.rewardObjId = DictTypeConvert.ParseInt(content[2]);
			model.rewardValNum = DictTypeConvert.ParseInt(content[3]);
			// A second row with the same bossRewardId is logged and skipped, leaving the first in
			// place.
			if (m_dict.ContainsKey(model.bossRewardId))
			{
				UnityEngine.Debug.LogError("DictWorldBossReward Parse:Same Key = " + model.bossRewardId);
			}
			else
			{
				m_dict.Add(model.bossRewardId, model);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
