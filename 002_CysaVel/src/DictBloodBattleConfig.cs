/*
 * Loads the table in blood_battle_config.txt into a dictionary keyed by id and answers lookups by
 * id. Load builds the path and hands DoParse to a DictFileReader. DoParse fills m_dict row by row
 * and then reports the file name to the stored callback. GetModel and Dict only see data after
 * that parse has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//狂暴战宣告
public class DictBloodBattleConfig
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBloodBattleConfig()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBloodBattleConfig m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
            return m_dict[id];

        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        // A missing trailing slash is added, so both "Data" and "Data/" give
        // "Data/blood_battle_config.txt".
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();
        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "blood_battle_config.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.nameValue = DictTypeConvert.ParseString(fields[1]);
            // When an id repeats, the first row is kept and the later one is only logged.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBloodBattleConfig Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public string nameValue;

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
