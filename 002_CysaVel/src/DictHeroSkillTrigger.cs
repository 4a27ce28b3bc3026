/*
 * Loads the hero skill trigger table keyed by HSTId and also groups its rows by skillID. Load
 * passes DoParse to a DictFileReader; DoParse fills m_dict, then calls the stored callback with
 * the file name. GetList_skillId builds m_cache_dict from Dict on its first call and reuses that
 * grouping afterwards. It needs the table parsed first, because iterating a null Dict throws
 * NullReferenceException.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkillTrigger
{
    [System.Serializable]
    public class Model
    {
	    public int HSTId;//Id
	    public int skillID;//技能编号
	    public int TriggerType;//条件类型
	    public List<string> TriggerParams;//条件参数
	    public double triggerRadio;//范围半径（m）
	    public int TigerNum;//可触发数量
	    public int TriggerResultType;//效果类型
	    public List<string> TriggerResultParams;//效果参数
	    public List<string> addParams;//替代参数（当没有条件支持时，使用此参数来替代条件参数）
        public virtual Model Clone()
        {
            // Shallow copy: the three string lists are shared with the original.
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }
    
    /// <summary>
    /// A null result means either the table is not parsed yet, which is logged, or HSTId is
    /// unknown.
    /// </summary>
    public Model GetModel(int HSTId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkillTrigger m_dict Is Null");
            return null;
        }
        else
        {
            if (m_dict.ContainsKey(HSTId))
                return m_dict[HSTId];

            return null;
        }
    }
    
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;

        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();

        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "hero_skill_trigger.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null ||
                rowData.Length == 0)
                break;
            
            // Each row needs at least nine columns. Columns 3, 7 and 8 become string lists through
            // DictTypeConvert.ParseArrayString.
            Model model = new Model();
	        model.HSTId = DictTypeConvert.ParseInt(rowData[0]);
	        model.skillID = DictTypeConvert.ParseInt(rowData[1]);
	        model.TriggerType = DictTypeConvert.ParseInt(rowData[2]);
	        model.TriggerParams = DictTypeConvert.ParseArrayString(rowData[3]);
            model.triggerRadio = DictTypeConvert.ParseDouble(rowData[4]);
	        model.TigerNum = DictTypeConvert.ParseInt(rowData[5]);
	        model.TriggerResultType = DictTypeConvert.ParseInt(rowData[6]);
	        model.TriggerResultParams = DictTypeConvert.ParseArrayString(rowData[7]);
	        model.addParams = DictTypeConvert.ParseArrayString(rowData[8]);

            // The first row per HSTId is kept; duplicates are logged.
            if (!m_dict.ContainsKey(model.HSTId))
                m_dict.Add(model.HSTId, model);
            else
                Debug.LogError("DictHeroSkillTrigger Parse:Same Key = " + model.HSTId);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }

    public List<Model> GetList_skillId(int skillId)
    {
        if (m_cache_dict == null)
            InitCache();

        // Returns the cached list itself, so callers share it. For example, skillId 7 with rows
        // HSTId 1 and 4 returns a list holding both. A skillId with no triggers gets a new empty
        // list.
        if (m_cache_dict.ContainsKey(skillId))
            return m_cache_dict[skillId];
        else
            return new List<Model>();
    }

    Dictionary<int, List<Model>> m_cache_dict = null;
    public void InitCache()
    {
        // Rebuilds the grouping from scratch on each call, replacing any earlier cache.
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (var item in Dict.Values)
        {
            if (!m_cache_dict.ContainsKey(item.skillID))
                m_cache_dict[item.skillID] = new List<Model>();
            m_cache_dict[item.skillID].Add(item);
        }
    }
}
