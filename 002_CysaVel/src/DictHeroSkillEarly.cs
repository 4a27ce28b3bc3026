/*
 * Loads the hero_skill_early.txt table into a map from row id to Model and offers lookups by id
 * and by skill id. Load builds the file path and hands DoParse to a DictFileReader. DoParse fills
 * m_dict row by row and then reports the file name through the stored callback. GetModel reads
 * m_dict directly. GetListBySkillId groups rows by skill_id into a cache built on first use, so
 * Dict must already be filled by then.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

public class DictHeroSkillEarly
{
    [Serializable]
    public class Model
    {
        /// <summary>
        /// Key in m_dict; when ids repeat, the first row read is the one kept.
        /// </summary>
        public int id;
		public int skill_id;
		public double effectRangeOffsetDistance;
		public double effectRangeOffsetAngle;
		public int effectRangeType;
		public List<double> effectRangeParam;

        /// <summary>
        /// Shallow copy, so the clone shares the effectRangeParam list with the original.
        /// </summary>
        public virtual Model Clone()
        {
			return MemberwiseClone () as Model;
        }
    }

	/// <summary>
	/// Stays null until DoParse runs, which is how GetModel tells an unparsed table from a missing
	/// id.
	/// </summary>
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
		if (m_dict == null) {
			Debug.LogError ("DictHeroSkillEarly m_dict Is Null");
			return null;
		}
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
	}

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	/// <summary>
	/// A '/' is appended only when path lacks one, so "cfg" and "cfg/" both give
	/// "cfg/hero_skill_early.txt". The callback is stored before the reader is created, so it is
	/// already set when DoParse runs.
	/// </summary>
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
		return "hero_skill_early.txt";
	}

	/////////////////////////////////////////
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		// Reads until ReadRow gives null or an empty array. Each row needs at least six cells,
		// mapped to the fields in declaration order, or the indexing throws
		// IndexOutOfRangeException.
		while (true) {
			string[] item = fileReader.ReadRow();
			if (item == null || item.Length == 0) {
				break;
			}
			Model model = new Model ();
			model.id = DictTypeConvert.ParseInt (item [0]);
            model.skill_id = DictTypeConvert.ParseInt(item[1]);
            model.effectRangeOffsetDistance = DictTypeConvert.ParseDouble(item[2]);
            model.effectRangeOffsetAngle = DictTypeConvert.ParseDouble(item[3]);
            model.effectRangeType = DictTypeConvert.ParseInt(item[4]);
            model.effectRangeParam = DictTypeConvert.ParseArrayDouble(item[5]);
			if (!m_dict.ContainsKey (model.id)) {
				m_dict.Add (model.id, model);
			} else {
				// A repeated id is logged and its row dropped, keeping the earlier one.
				Debug.LogError ("DictHeroSkillEarly Parse:Same Key = " + model.id); 
			}
		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName());
		}
	}

    //设置技能ID为Key的缓存
    public void InitCacheBySkillId()
    {
        // Starts from a new dictionary, so calling it again after a reparse replaces the old
        // grouping. Rows that share a skill_id are listed in Dict's enumeration order.
        m_cacheBySkillId_dict = new Dictionary<int, List<Model>>();
        foreach (Model item in this.Dict.Values)
        {
            if (!m_cacheBySkillId_dict.ContainsKey(item.skill_id))
            {
                //如果没有的话，先创建一个空列表
                m_cacheBySkillId_dict[item.skill_id] = new List<Model>();
            }
            m_cacheBySkillId_dict[item.skill_id].Add(item);
        }
    }

    /// <summary>
    /// Returns only the first Model grouped under skillId, or null when the skill has no rows. The
    /// cache is built on the first call.
    /// </summary>
    public Model GetListBySkillId(int skillId)
    {
        List<Model> result = new List<Model>();
        if (m_cacheBySkillId_dict == null)
        {
            //如果没有找到缓存，那么就先初始化缓存
            InitCacheBySkillId();
        }
        if (m_cacheBySkillId_dict.ContainsKey(skillId))
        {
            result = m_cacheBySkillId_dict[skillId];
        }
        if (result != null && result.Count > 0)
        {
            return result[0];
        }
        else
        {
            return null;
        }
    }

    private Dictionary<int, List<Model>> m_cacheBySkillId_dict;

    
}
