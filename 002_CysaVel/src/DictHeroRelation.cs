/*
 * Loads hero relation rows from hero_relation.txt into m_dict, keyed by id. Each row links a
 * heroId to lists of other hero ids and stars, together with a name, a description and an
 * attribute bonus given by attrId, valType and valNum. Load and DoParse fill m_dict and then call
 * the stored callback with the file name. GetList groups relations by heroId on demand, scanning
 * Dict once per hero and caching the list per instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroRelation
{
    [Serializable]
    public class Model
    {
        public int id;
        public int heroId;
        public List<int> otherHeroIds;
        public List<int> otherHeroStars;
        public string name;
        public string desc;
        public int attrId;
        public string valType;
        public double valNum;
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroRelation m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
        {
            filePath += "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }
    public string GetFileName()
    {
        return "hero_relation.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // Reading stops at the first null or empty row, and every other row must supply
            // indexes 0 to 8.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.heroId = DictTypeConvert.ParseInt(strArr[1]);
            model.otherHeroIds = DictTypeConvert.ParseArrayInt(strArr[2]);
            model.otherHeroStars = DictTypeConvert.ParseArrayInt(strArr[3]);
            // name and desc go through ParseTextString, while valType goes through ParseString.
            model.name = DictTypeConvert.ParseTextString(strArr[4]);
            model.desc = DictTypeConvert.ParseTextString(strArr[5]);
            model.attrId = DictTypeConvert.ParseInt(strArr[6]);
            model.valType = DictTypeConvert.ParseString(strArr[7]);
            model.valNum = DictTypeConvert.ParseDouble(strArr[8]);
            // Duplicate ids keep the first row, and the later row is logged and skipped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroRelation Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// This cache is built lazily by GetList and never cleared. A hero's relation list therefore
    /// reflects Dict as it was when that hero was first requested.
    /// </summary>
    private Dictionary<int, List<Model>> m_heroId_dict;
    /// <summary>
    /// A hero with no relations gets an empty list, which is cached too. Callers receive the cached
    /// list itself rather than a copy, and Dict must be loaded before the first call for a hero.
    /// </summary>
    public List<Model> GetList(int heroId)
    {
        if (m_heroId_dict == null)
        {
            m_heroId_dict = new Dictionary<int, List<Model>>();
        }
        int key = heroId;
        if (m_heroId_dict.ContainsKey(key))
        {
            return m_heroId_dict[key];
        }
        List<Model> data = new List<Model>();
        foreach (Model item in Dict.Values)
        {
            if (item.heroId == heroId)
            {
                data.Add(item);
            }
        }
        m_heroId_dict.Add(key, data);
        return data;
    }
}
