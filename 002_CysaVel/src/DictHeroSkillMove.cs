/*
 * Loads hero_skill_move.txt into a map from row id to Model and groups the rows by skillId for
 * per-skill lookups. Load builds the path and passes DoParse to a DictFileReader. DoParse fills
 * m_dict, logs and drops repeated ids, then calls the stored callback with the file name.
 * GetList_skillId builds m_cache_dict from Dict through InitCache on its first call, so the table
 * must be parsed before that call.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

public class DictHeroSkillMove
{
    [Serializable]
    public class Model
    {
        public int id;
        public int skillId;
        public int puncture;
        public double movetime;
        public double duration;
        public double width;
        public double height;
        public int cameraSprint;

        /// <summary>
        /// Shallow copy; every field is a value type, so the clone does not share state with the
        /// original.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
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
		// Null only before DoParse has run; an id that is simply absent returns null without a
		// log.
		if (m_dict == null) {
			Debug.LogError ("DictHeroSkillMove m_dict Is Null");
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
	/// The '/' is added only when missing, so "data" and "data/" both resolve to
	/// "data/hero_skill_move.txt".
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
		return "hero_skill_move.txt";
	}

	/////////////////////////////////////////
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		while (true) {
			// Reading stops at a null or empty row. Each row needs eight cells, mapped to the
			// fields in declaration order.
			string[] item = fileReader.ReadRow();
			if (item == null || item.Length == 0) {
				break;
			}
			Model model = new Model ();
			model.id = DictTypeConvert.ParseInt (item [0]);
            model.skillId = DictTypeConvert.ParseInt(item[1]);
            model.puncture = DictTypeConvert.ParseInt(item[2]);
            model.movetime = DictTypeConvert.ParseDouble(item[3]);
            model.duration = DictTypeConvert.ParseDouble(item[4]);
            model.width = DictTypeConvert.ParseDouble(item[5]);
            model.height = DictTypeConvert.ParseDouble(item[6]);
            model.cameraSprint = DictTypeConvert.ParseInt(item[7]);
			if (!m_dict.ContainsKey (model.id)) {
				m_dict.Add (model.id, model);
			} else {
				// The first row with a given id is kept; later ones are only reported.
				Debug.LogError ("DictHeroSkillMove Parse:Same Key = " + model.id); 
			}
		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName());
		}
	}


    /// <summary>
    /// 根据技能id查缓存
    /// </summary>
    public List<Model> GetList_skillId(int skillId)
    {

        // Returns the cached list itself, so changes made by a caller persist in the cache. An
        // unknown skillId gets a new empty list instead of null.
        if (m_cache_dict == null)
        {
            InitCache();
        }
        if (m_cache_dict.ContainsKey(skillId))
        {
            return m_cache_dict[skillId];
        }
        return new List<Model>();
    }

    /// <summary>
    /// 初始化缓存
    /// </summary>
    public void InitCache()
    {
        // Building into a new dictionary each time lets a later call refresh the grouping after
        // Dict has been reparsed. Dict must be non-null here.
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (DictHeroSkillMove.Model item in Dict.Values)
        {
            if (!m_cache_dict.ContainsKey(item.skillId))
            {
                m_cache_dict[item.skillId] = new List<Model>();
            }
            m_cache_dict[item.skillId].Add(item);
        }
    }

    //根据技能ID查找对应的列表，以技能ID为key进行缓存
    private Dictionary<int, List<Model>> m_cache_dict;

}
