/*
 * Loads the kill-rank reward table, with one row per rank band and country carrying a list of
 * reward IDs, and picks the band that covers a given rank. Load and DoParse fill m_dict from the
 * file and then fire the stored callback. GetRankReward and GetMaxRank scan Dict without a null
 * check, so they must only be called after parsing. GetRankReward seeds its search with the result
 * of GetMaxRank.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictCountryWarKillRankReward
{
    private Dictionary<int, DictCountryWarKillRankReward.Model> m_dict;
    public Dictionary<int, DictCountryWarKillRankReward.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;//ID 
		public int rank;//排名 
		public int country;//国家标识，"1==齐，2==晋" 
		public List<int> rewards;//[balance.txt] 
		public int rank_begin;//排名起始值(排名结束值为"rank"这一列) 
		/// <summary>
		/// MemberwiseClone copies the rewards reference, so a clone and the cached row share one
		/// list.
		/// </summary>
		public virtual DictCountryWarKillRankReward.Model Clone ()
		{
			return this.MemberwiseClone () as DictCountryWarKillRankReward.Model;
		}
	}

    public DictCountryWarKillRankReward()
    {

    }

    public DictCountryWarKillRankReward.Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarKillRankReward m_dict Is Null");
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
		return "country_war_kill_rank_reward.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        // Each parse starts a new dictionary, so a repeated Load replaces the table rather than
        // merging into it.
        m_dict = new Dictionary<int, DictCountryWarKillRankReward.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			if (line == null || line.Length == 0)
				break;
			DictCountryWarKillRankReward.Model model = new DictCountryWarKillRankReward.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.rank = DictTypeConvert.ParseInt (line [1]);
			model.country = DictTypeConvert.ParseInt (line [2]);
			model.rewards = DictTypeConvert.ParseArrayInt (line [3]);
			model.rank_begin = DictTypeConvert.ParseInt (line [4]);
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictCountryWarKillRankReward Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

    /// <summary>
    /// Chooses the row of countryType whose band end (rank) is the smallest value at or above the
    /// given rank. It outputs the band label as "begin-end", or just the end when begin equals end.
    /// Example: country 1 has rows with rank_begin/rank of 1/1, 2/3 and 4/10, and the rank is 5.
    /// GetMaxRank gives 10, rows ending at 1 and 3 lie below 5, and the row ending at 10 gives a
    /// distance of 5, which is below 10. The result is that row's rewards with the label "4-10".
    /// When no row matches, the method returns null and an empty label.
    /// </summary>
    public List<int> GetRankReward(int rank, int countryType, out string conditionRankRegion)
    {
        int rankDelta = GetMaxRank();
        conditionRankRegion = string.Empty;
        List<int> reward = null;
        foreach (DictCountryWarKillRankReward.Model model in Dict.Values)
        {
            if (model.country == countryType &&
                model.rank - rank >= 0 &&
                model.rank - rank < rankDelta)
            {
                rankDelta = model.rank - rank;
                if (model.rank != model.rank_begin)
                {
                    conditionRankRegion = model.rank_begin.ToString() + "-" + model.rank.ToString();
                }
                else
                {
                    conditionRankRegion = model.rank.ToString();
                }
                // The row's own list is returned, not a copy.
                reward = model.rewards;
            }
        }
        return reward;
    }

    /// <summary>
    /// Returns the highest band end across all countries, or 0 for an empty table.
    /// </summary>
    public int GetMaxRank()
    {
        int rank = 0;
        foreach (DictCountryWarKillRankReward.Model model in Dict.Values)
        {
            if (model.rank > rank)
            {
                rank = model.rank;
            }
        }
        return rank;
    }
}
