/*
 * Reads union ranking reward rows into a dictionary keyed by id. Load joins the folder and file
 * name and passes DoParse to a DictFileReader. DoParse turns each row's six cells into a Model,
 * then calls the stored load-finished callback with the file name. GetModel and Dict read the
 * dictionary afterwards, and both see null before parsing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 公会排行榜奖励
/// </summary>
public class DictUnionRanklistReward
{
	[Serializable]
	public class Model
	{
		public int id; // id 
		public int country; // 国家 
		public int rank; // 名次 
		public List<int> classId; // [奖励种类] 0:Resource 1:None Resource 
		public List<int> objId; // [奖励ID] 0 类型 1:金币 2:钻石 3:铜钱 4:体力 5:VIP 1 经验 2 升级箱子 101:游戏币 102:PVP勋章 103:公会贡献积分 104:公会声望 105:试炼积分 6:mw_resource 表中的金钱 7:背包格子 8:角色格子 10:魔侦点 11:投石点 12:技能点 20:魔剑士碎片道具ID 30:挑战次数 31:箱子  
		public List<int> num; // [数量] 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// MemberwiseClone copies list references, so the clone's classId, objId and num are
			// the same List instances as the table's, and adding to them changes the stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictUnionRanklistReward()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictUnionRanklistReward m_dict Is Null");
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
		return "union_ranklist_reward.txt";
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
			model.country = DictTypeConvert.ParseInt(content[1]);
			model.rank = DictTypeConvert.ParseInt(content[2]);
			// Each of these three cells yields a whole List<int> through ParseArrayInt, not a
			// single value.
			model.classId = DictTypeConvert.ParseArrayInt(content[3]);
			model.objId = DictTypeConvert.ParseArrayInt(content[4]);
			model.num = DictTypeConvert.ParseArrayInt(content[5]);
			// A repeated id keeps the first row read and only logs the later one, so duplicates
			// never throw here.
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictUnionRanklistReward Parse:Same Key = " + model.id);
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
