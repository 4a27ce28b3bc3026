/*
 * Loads country_war_config.txt into a dictionary mapping an int id to a raw string nameValue. Load
 * builds the path and passes DoParse to a DictFileReader. DoParse fills m_dict and then calls the
 * stored callback with the file name. GetModel and Dict return or hold null until that parse has
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCountryWarConfig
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

    public DictCountryWarConfig() { }

    /// <summary>
    /// Returns null when the table is unparsed (logging an error) or when the id is absent.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarConfig m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    /// <summary>
    /// Adds a slash if path has none, giving for example "Cfg/country_war_config.txt".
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
        return "country_war_config.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Rows other than the null or empty terminator need at least 2 fields.
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(data[0]);
            model.nameValue = DictTypeConvert.ParseString(data[1]);
            // A repeated id keeps its first row; later rows are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictCountryWarConfig Parse:Same Key = " + model.id);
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
        public int id;
        public string nameValue;
        /// <summary>
        /// Shallow copy; an int and a string leave nothing shared that can be changed in place.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
