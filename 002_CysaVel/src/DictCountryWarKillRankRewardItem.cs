/*
 * Loads the kill-rank reward item table, mapping each int ID to an item class, an object ID and a
 * count, and answers lookups by ID. Load joins the folder path and file name and gives DoParse to
 * DictFileReader. DoParse builds a new m_dict from the rows and then calls the stored callback
 * with the file name. GetModel returns null both before parsing, when it also logs an error, and
 * for unknown IDs.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictCountryWarKillRankRewardItem
{
    private Dictionary<int, DictCountryWarKillRankRewardItem.Model> m_dict;
    public Dictionary<int, DictCountryWarKillRankRewardItem.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;//ID 
		public int classId;//奖励Item的类型.1:装备 4:Item 
		public int objId;//奖励Item的ID 
		public int num;//奖励数量 
		/// <summary>
		/// Every field is an int, so the shallow copy is fully independent of the cached row.
		/// </summary>
		public virtual DictCountryWarKillRankRewardItem.Model Clone ()
		{
			return this.MemberwiseClone () as DictCountryWarKillRankRewardItem.Model;
		}
	}

    public DictCountryWarKillRankRewardItem()
    {

    }

    public DictCountryWarKillRankRewardItem.Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarKillRankRewardItem m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            return null;
        }
    }


	/// <summary>
	/// 加载Dict文件 
	/// </summary>
	/// <param name="path">文件夹路径</param>
	/// <param name="callBack">加载完成回调</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// The callback is kept in a field because it is only invoked later, at the end of DoParse.
		m_loadFinishedCallBack = callBack;
		string _path = path;
		if (!_path.EndsWith ("/")) {
			_path += "/";
		}
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "country_war_kill_rank_reward_item.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictCountryWarKillRankRewardItem.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// Reading stops at the first null or empty row. Each earlier row needs at least four
			// columns.
			if (line == null || line.Length == 0)
				break;
			DictCountryWarKillRankRewardItem.Model model = new DictCountryWarKillRankRewardItem.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.classId = DictTypeConvert.ParseInt (line [1]);
			model.objId = DictTypeConvert.ParseInt (line [2]);
			model.num = DictTypeConvert.ParseInt (line [3]);
			// When an ID repeats, the first row wins and each later duplicate is only logged.
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictCountryWarKillRankRewardItem Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
