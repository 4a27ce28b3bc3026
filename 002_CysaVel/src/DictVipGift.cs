/*
 * Loads VIP gift pack rows from vip_gift.txt into a dictionary keyed by gift id. Each Model holds
 * the level, name, reward lists, original and current cost, description and hero star. Load builds
 * the file path and lets a DictFileReader drive DoParse. DoParse reads rows until an empty one,
 * keeps the first row per id, then calls the stored load-finished callback. GetModel and Dict
 * expose the table, which is null until DoParse has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// VIP礼包 
/// </summary>
public class DictVipGift
{
	[Serializable]
	public class Model
	{
		public int id; // 编号 
		public int vipLevel; // vip等级 
		public string name; // 名称 
		public List<int> classIds; // 奖励物品类别 0 物品 1 金钱 
		public List<int> objIds; // 奖励物品ID 0 类型 1:金币 2:钻石 3:铜钱 4:体力 5:VIP 1 经验 2 升级箱子 101:游戏币 102:PVP勋章 103:公会贡献积分 104:公会声望 105:试炼积分 6:mw_resource 表中的金钱 7:背包格子 8:角色格子 10:魔侦点 11:投石点 12:技能点 20:魔剑士碎片道具ID 30:挑战次数 31:箱子  
		public List<int> nums; // 奖励数量 
		public int orgCost; // 原价格 
		public int curCost; // 现价格 
		public string desc; // 描述 
		public int giftHeroStar; // 召唤赠送英雄星级 

		/// <summary>
		/// 浅拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// The copy shares the classIds, objIds and nums lists with the stored row, so replace
			// those lists with new ones before editing them.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictVipGift()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictVipGift m_dict Is Null");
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
		return "vip_gift.txt";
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
			// Ten cells are read, indexes 0 to 9. A row with fewer cells throws
			// IndexOutOfRangeException, which stops the parse before the callback is reached.
			model.id = DictTypeConvert.ParseInt(content[0]);
			model.vipLevel = DictTypeConvert.ParseInt(content[1]);
			model.name = DictTypeConvert.ParseTextString(content[2], null);
			model.classIds = DictTypeConvert.ParseArrayInt(content[3]);
			model.objIds = DictTypeConvert.ParseArrayInt(content[4]);
			model.nums = DictTypeConvert.ParseArrayInt(content[5]);
			model.orgCost = DictTypeConvert.ParseInt(content[6]);
			model.curCost = DictTypeConvert.ParseInt(content[7]);
			model.desc = DictTypeConvert.ParseTextString(content[8], null);
			model.giftHeroStar = DictTypeConvert.ParseInt(content[9]);
			if (m_dict.ContainsKey(model.id))
			{
				UnityEngine.Debug.LogError("DictVipGift Parse:Same Key = " + model.id);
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
