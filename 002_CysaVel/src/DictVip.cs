/*
 * Loads the VIP level table from vip.txt into a dictionary keyed by vipLevel, and answers lookups
 * and the highest level. Load builds the path and gives DoParse to a DictFileReader. DoParse fills
 * a fresh dictionary, then calls the stored callback with the file name. GetVipMaxLevel scans the
 * loaded values once and caches the result in m_maxLevel.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// VIP列表
/// </summary>
public class DictVip
{
	[Serializable]
	public class Model
	{
		public int vipLevel; // VIP等级 
		public int needRechargeRuby; // 需要充值的该等级所需的钻石数目 
		public int canSeeVipLv; // vip离线多久事件 

		/// <summary>
		/// 深拷贝
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	/// <summary>
	/// -1 means "not yet computed", and any level above it replaces it on the first scan.
	/// </summary>
	private int m_maxLevel = -1;

	public DictVip()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int vipLevel)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictVip m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(vipLevel))
		{
			return m_dict[vipLevel];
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
		return "vip.txt";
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
			model.vipLevel = DictTypeConvert.ParseInt(content[0]);
			model.needRechargeRuby = DictTypeConvert.ParseInt(content[1]);
			model.canSeeVipLv = DictTypeConvert.ParseInt(content[2]);
			if (m_dict.ContainsKey(model.vipLevel))
			{
				UnityEngine.Debug.LogError("DictVip Parse:Same Key = " + model.vipLevel);
			}
			else
			{
				m_dict.Add(model.vipLevel, model);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	/// <summary>
	/// 获取 VIP 最大等级
	/// </summary>
	/// <returns></returns>
	public int GetVipMaxLevel()
	{
		if (m_maxLevel != -1)
			return m_maxLevel;

		// Dict must already be loaded, since reading Values on a null dictionary throws. Example:
		// levels 0 to 12 give 12 on the first call, and later calls return 12 without scanning. An
		// empty table leaves -1, so the scan repeats on every call.
		foreach (var item in Dict.Values)
		{
			if (item.vipLevel > m_maxLevel)
			{
				m_maxLevel = item.vipLevel;
			}
		}
		return m_maxLevel;
	}
}
