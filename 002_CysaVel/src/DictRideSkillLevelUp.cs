/*
 * Loads ride_skill_level_up.txt into rows keyed by id, each giving a skill's level and the gold
 * and skill points needed for it. Besides lookup by row id, GetModel(skillId, level) builds the
 * key from the pair. GetMaxLevel works out each skill's highest level from the loaded rows and
 * caches it. Both helpers rely on Dict, so they must run after the DictFileReader has called
 * DoParse.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRideSkillLevelUp
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRideSkillLevelUp()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictRideSkillLevelUp m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

	/// <param name="callBack">Call back.</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fileName = path;
		if(!fileName.EndsWith("/"))
		{
			fileName += "/";
		}
		fileName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fileName,DoParse);
	}
	
	public string GetFileName()
	{
		return "ride_skill_level_up.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.skillId = DictTypeConvert.ParseInt(cols[1]);
			model.level = DictTypeConvert.ParseInt(cols[2]);
			model.needGold = DictTypeConvert.ParseInt(cols[3]);
			model.needSkillPoint = DictTypeConvert.ParseInt(cols[4]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRideSkillLevelUp Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	#region extern

	//根据技能ID和等级获取技能给与属性加成等信息

	public Model GetModel(int skillId, int level)
	{
		// The key packs skill and level as skillId * 1000 + level; for example, skill 12 at level
		// 3 gives 12003. This only finds rows whose id column was written the same way, and levels
		// must stay below 1000 for keys to stay distinct.
		int idKey = skillId * 1000 + level;
		return GetModel(idKey);
	}

	//获取技能最大等级

	private Dictionary<int, int> m_skill_maxLevel_dict = null;
	public int GetMaxLevel(int skillId)
	{
		// The cache is filled once, on the first call, from the rows present at that time. A later
		// Load replaces m_dict but leaves this cache unchanged.
		if (m_skill_maxLevel_dict == null)
		{
			m_skill_maxLevel_dict = new Dictionary<int, int>();
			foreach (var modle in Dict.Values)
			{
				if (!m_skill_maxLevel_dict.ContainsKey(modle.skillId))
				{
					m_skill_maxLevel_dict.Add(modle.skillId, modle.level);
				}
				else
				{
					// Keeps the largest level for each skill; for example, rows at levels 1, 3 and
					// 2 for one skill leave 3.
					if (m_skill_maxLevel_dict[modle.skillId] < modle.level)
						m_skill_maxLevel_dict[modle.skillId] = modle.level;
				}
			}
		}

		if (m_skill_maxLevel_dict.ContainsKey(skillId))
			return m_skill_maxLevel_dict[skillId];

		// A skill with no rows gives 0.
		return 0;
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int skillId;//技能
		public int level;//等级
		public int needGold;//升级需要的金币
		public int needSkillPoint;//升级需要的技能点

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

	#endregion
}
