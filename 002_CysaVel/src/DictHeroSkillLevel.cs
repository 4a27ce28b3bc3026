/*
 * Loads hero_skill_level.txt into a map from a packed integer key to Model, where each row holds
 * only a gold cost. Load wires DoParse into a DictFileReader, and DoParse fills m_dict and then
 * fires the stored callback with the file name. The four-argument GetModel packs skill kind, skill
 * index, hero aptitude and level into one key and passes it to the id lookup. GetMaxLevel gives
 * the level cap for each skill kind.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;
using Battle.Engine;

public class DictHeroSkillLevel
{
    [Serializable]
    public class Model
    {
        public int id;
		public int costGold;

        public virtual Model Clone()
        {
			return MemberwiseClone () as Model;
        }
    }

	private Dictionary<int, Model> m_dict;

	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

	public Model GetModel(int id)
	{
		// m_dict is only assigned in DoParse, so null here means the table has not been parsed
		// yet.
		if (m_dict == null) {
			Debug.LogError ("DictHeroSkillLevel m_dict Is Null");
			return null;
		}
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
	}

    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string filePath = path;
		if (!filePath.EndsWith ("/")) {
			filePath += "/";
		}
		filePath += GetFileName();
		DictFileReader fileReader = new DictFileReader (filePath, new DictFileReader.LoadFinishedCallBack (DoParse));
	}

	public string GetFileName()
	{
		return "hero_skill_level.txt";
	}

	/////////////////////////////////////////
	private void DoParse(DictFileReader fileReader)
	{
		// Each row needs at least two cells, id then costGold. Rows are read until ReadRow gives
		// null or an empty array, and a repeated id keeps the first row.
		m_dict = new Dictionary<int, Model> ();
		while (true) {
			string[] item = fileReader.ReadRow();
			if (item == null || item.Length == 0) {
				break;
			}
			Model model = new Model ();
			model.id = DictTypeConvert.ParseInt (item [0]);
			model.costGold = DictTypeConvert.ParseInt (item [1]);
			if (!m_dict.ContainsKey (model.id)) {
				m_dict.Add (model.id, model);
			} else {
				Debug.LogError ("DictHeroSkillLevel Parse:Same Key = " + model.id); 
			}
		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName());
		}
	}

    /// <summary>
    /// 根据技能类别ID和技能下标，以及英雄资质和等级查找模型
    /// </summary>
    public Model GetModel(int skillKind,int skillIndex,int heroAptitude,int level)
    {
        // The parts are packed by decimal position: kind 2, index 3, aptitude 5 and level 12 give
        // 20000000 + 300000 + 5000 + 12 = 20305012. The parts only stay apart while level is below
        // 1000, aptitude below 100 and index below 100, and the int overflows once skillKind
        // exceeds 214.
        int key = skillKind * 10000000 + skillIndex * 100000 + heroAptitude * 1000 + level;
        return this.GetModel(key);
    }

    /// <summary>
    /// 根据技能类型
    /// </summary>
    public int GetMaxLevel(int skillKind)
    {
        // Kinds 2 and 3 share the configured MaxSkillLevel, kind 4 is fixed at 10, and any other
        // kind yields 0.
        switch (skillKind)
        {
            case 2:
            case 3:
                return CysaVel.ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.MaxSkillLevel);
            case 4:
                return 10;
            default:
                return 0;
        }
    }
}
