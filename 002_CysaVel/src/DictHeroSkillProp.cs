/*
 * Loads hero_skill_prop.txt, where each row ties an attribute type and value to a skill, into a
 * map keyed by row id. Load passes DoParse to a DictFileReader. DoParse fills m_dict and then
 * reports the file name through the stored callback. GetList groups the rows by skillId into
 * m_skillId_dict on its first call and answers from that grouping afterwards.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

public class DictHeroSkillProp
{
    [Serializable]
    public class Model
    {
        public int id;
        public int skillId;
        public int attrType;
        public double attrValue;
        public string valueType;
        public double growValue;

        /// <summary>
        /// Shallow copy; valueType is a string and is shared, which has no effect because strings
        /// are immutable.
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
		// m_dict is assigned only in DoParse, so this branch means the table has not been parsed.
		if (m_dict == null) {
			Debug.LogError ("DictHeroSkillProp m_dict Is Null");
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
		return "hero_skill_prop.txt";
	}

	/////////////////////////////////////////
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		while (true) {
			// Six cells per row: id, skillId, attrType, attrValue, valueType, growValue. Reading
			// stops at a null or empty row.
			string[] item = fileReader.ReadRow();
			if (item == null || item.Length == 0) {
				break;
			}
			Model model = new Model ();
			model.id = DictTypeConvert.ParseInt (item [0]);
            model.skillId = DictTypeConvert.ParseInt(item[1]);
            model.attrType = DictTypeConvert.ParseInt(item[2]);
            model.attrValue = DictTypeConvert.ParseDouble(item[3]);
            model.valueType = DictTypeConvert.ParseString(item[4]);
            model.growValue = DictTypeConvert.ParseDouble(item[5]);
			if (!m_dict.ContainsKey (model.id)) {
				m_dict.Add (model.id, model);
			} else {
				// Duplicate ids are reported and skipped, so the first row with a given id is the
				// one kept.
				Debug.LogError ("DictHeroSkillProp Parse:Same Key = " + model.id); 
			}
		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName());
		}
	}
    /// <summary>
    /// Null until the first GetList call. It is then built once and is not rebuilt if the table is
    /// parsed again.
    /// </summary>
    private Dictionary<int, List<Model>> m_skillId_dict;

    /// <summary>
    /// Groups every Dict row under its skillId. For example, for skill 7 with rows 701 and 702 the
    /// call returns the shared cached list holding both, and a skill with no rows gets a new empty
    /// list.
    /// </summary>
    public List<Model> GetList(int skillId)
    {
        if (m_skillId_dict == null)
        {
            m_skillId_dict = new Dictionary<int, List<Model>>();
            foreach (DictHeroSkillProp.Model item in Dict.Values)
            {
                if (!m_skillId_dict.ContainsKey(item.skillId))
                {
                    m_skillId_dict.Add(item.skillId, new List<Model>());
                }
                m_skillId_dict[item.skillId].Add(item);
            }
        }
        if (m_skillId_dict.ContainsKey(skillId))
        {
            return m_skillId_dict[skillId];
        }
        return new List<Model>();
    }
}
