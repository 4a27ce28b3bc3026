/*
 * Loads camera slow-down rows from hero_skill_camera_slow.txt into m_dict, keyed by id. Each row
 * ties a skillId to a start time, a duration and a slow value. Load and DoParse fill the table and
 * call the stored callback with the file name. GetListByskillId groups rows by skillId through
 * InitCache, which builds the grouping from Dict once, on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkillCameraSlow
{
    [Serializable]
    public class Model
    {
        public int id;
        public int skillId;
        public double startTime;
        public double continueTime;
        public double slowVal;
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
            Debug.LogError("DictHeroSkillCameraSlow m_dict Is Null");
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
        return "hero_skill_camera_slow.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            // Reading ends at the first null or empty row, and columns 0 to 4 are read by
            // position.
            string[] strArr = fileReader.ReadRow();
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.skillId = DictTypeConvert.ParseInt(strArr[1]);
            model.startTime = DictTypeConvert.ParseDouble(strArr[2]);
            model.continueTime = DictTypeConvert.ParseDouble(strArr[3]);
            model.slowVal = DictTypeConvert.ParseDouble(strArr[4]);
            // Duplicate ids keep the first row and log the later one.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroSkillCameraSlow Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Maps skillId to its rows in Dict iteration order, so one skill can have several slow
    /// entries.
    /// </summary>
    private Dictionary<int, List<Model>> m_cache_dict;
    /// <summary>
    /// An unknown skillId yields a new empty list that is not cached. A known one returns the
    /// cached list itself, so any changes a caller makes persist.
    /// </summary>
    public List<Model> GetListByskillId(int skillId)
    {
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
    /// Returns at once when the cache already exists, so it never picks up rows from a later
    /// DoParse. Dict must be loaded before the first call.
    /// </summary>
    public void InitCache()
    {
        if (m_cache_dict != null)
            return;
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (Model item in Dict.Values)
        {
            if (!m_cache_dict.ContainsKey(item.skillId))
            {
                m_cache_dict[item.skillId] = new List<Model>();
            }
            m_cache_dict[item.skillId].Add(item);
        }
    }
}
