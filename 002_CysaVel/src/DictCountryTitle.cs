/*
 * Loads country_title.txt into Models keyed by titleId, each with a name, an icon, a skill id and
 * three double bonuses for attack, defence and HP. Load assembles the path and hands DoParse to a
 * DictFileReader. DoParse fills m_dict and then calls back with the file name. Lookups through
 * GetModel or Dict see null until that has happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCountryTitle
{
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    Dictionary<int, Model> m_dict = null;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;

    public DictCountryTitle() { }

    /// <summary>
    /// Returns null both before parsing, with an error logged, and for an unknown titleId.
    /// </summary>
    public Model GetModel(int titleId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryTitle m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(titleId))
        {
            return m_dict[titleId];
        }
        return null;
    }

    /// <summary>
    /// Appends "/" only when missing, then country_title.txt.
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string actualPath = path;
        if (!actualPath.EndsWith("/"))
        {
            actualPath = actualPath + "/";
        }
        actualPath = actualPath + GetFileName();
        DictFileReader fileReader = new DictFileReader(actualPath, DoParse);
    }

    public string GetFileName()
    {
        return "country_title.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Each data row must carry at least 7 fields. Columns 2 to 4 are read with
            // ParseDouble, not ParseInt.
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.titleId = DictTypeConvert.ParseInt(data[0]);
            model.titleName = DictTypeConvert.ParseTextString(data[1], null);
            model.addAttack = DictTypeConvert.ParseDouble(data[2]);
            model.addDefender = DictTypeConvert.ParseDouble(data[3]);
            model.addHp = DictTypeConvert.ParseDouble(data[4]);
            model.titleIcon = DictTypeConvert.ParseString(data[5]);
            model.countryWarAddSkillId = DictTypeConvert.ParseInt(data[6]);
            // A duplicate titleId keeps the first row and logs the later one.
            if (!m_dict.ContainsKey(model.titleId))
            {
                m_dict.Add(model.titleId, model);
            }
            else
            {
                Debug.LogError("DictCountryTitle Parse:Same Key = " + model.titleId);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    [Serializable]
    public class Model
    {
        public int titleId;
        public string titleName;
        public double addAttack;
        public double addDefender;
        public double addHp;
        public string titleIcon;
        public int countryWarAddSkillId;
        /// <summary>
        /// Shallow copy of value and string fields, so the clone shares no data that can be changed
        /// in place.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
