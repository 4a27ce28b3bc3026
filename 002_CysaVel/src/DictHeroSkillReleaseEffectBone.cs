/*
 * Holds the hero skill release effect bone table and two groupings of its rows. Load builds the
 * file path and hands DoParse to a DictFileReader. DoParse reads rows into m_dict keyed by id,
 * then reports the file name through the stored callback. GetModel looks rows up by id.
 * GetListByReleaseId and GetListByHeroId group the same rows by skillReleaseId or heroId, in
 * caches built from Dict on first use, so they need a finished parse before their first call.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkillReleaseEffectBone
{
    [System.Serializable]
    public class Model
    {
	    public int id;//主键Id
	    public int heroId;//英雄Id
	    public int skillReleaseId;//技能释放Id
	    public int beHitEffectId;//受击特效Id
	    public int type;//类型
	    public int param1;//参数1
	    public int param2;//参数2
	    public int soundId;//声音ID

        /// <summary>
        /// Shallow copy; every field is an int, so the copy shares nothing with the original.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }
    
    /// <summary>
    /// Returns null in two cases: when the table has not been parsed yet, which is logged, and when
    /// id is absent, which is not.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkillReleaseEffectBone m_dict Is Null");
            return null;
        }
        else
        {
            if (m_dict.ContainsKey(id))
                return m_dict[id];

            return null;
        }
    }
    
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
    /// <summary>
    /// The callback is stored so DoParse can call it. A path of "Data" or "Data/" both give
    /// "Data/hero_skill_release_effect_bone.txt".
    /// </summary>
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
        return "hero_skill_release_effect_bone.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // A fresh dictionary is made on each parse, so rows from an earlier load are dropped.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // A null or empty row ends the table. Every other row needs at least eight columns,
            // since indices 0 to 7 are read and a shorter array throws IndexOutOfRangeException.
            if (rowData == null ||
                rowData.Length == 0)
                break;
            
            Model model = new Model();
	        model.id = DictTypeConvert.ParseInt(rowData[0]);
	        model.heroId = DictTypeConvert.ParseInt(rowData[1]);
	        model.skillReleaseId = DictTypeConvert.ParseInt(rowData[2]);
	        model.beHitEffectId = DictTypeConvert.ParseInt(rowData[3]);
	        model.type = DictTypeConvert.ParseInt(rowData[4]);
	        model.param1 = DictTypeConvert.ParseInt(rowData[5]);
	        model.param2 = DictTypeConvert.ParseInt(rowData[6]);
	        model.soundId = DictTypeConvert.ParseInt(rowData[7]);

            // On a repeated id the first row stays and later ones are only logged.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictHeroSkillReleaseEffectBone Parse:Same Key = " + model.id);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }
    
    private Dictionary<int,List<Model>> m_cacheByReleaseId_dict = null; //键为skillReleaseId
    //初始化缓存
    public void InitCacheByReleaseId()
    {
        // Built only once, from Dict as it stands on that first call.
        if (m_cacheByReleaseId_dict != null)
            return;

        m_cacheByReleaseId_dict = new Dictionary<int, List<Model>>();
        foreach (var item in Dict.Values)
        {
            if (!m_cacheByReleaseId_dict.ContainsKey(item.skillReleaseId))
                m_cacheByReleaseId_dict[item.skillReleaseId] = new List<Model>();
            // For example, rows with ids 1 and 2 that both have skillReleaseId 50 both land in the
            // list stored under key 50.
            m_cacheByReleaseId_dict[item.skillReleaseId].Add(item);
        }
    }
    
    private Dictionary<int, List<Model>> m_cacheByHeroId_dict;
    public void InitCacheByHeroId()
    {
        // Unlike InitCacheByReleaseId, this rebuilds the hero grouping on every call.
        m_cacheByHeroId_dict = new Dictionary<int, List<Model>>();
        foreach (var item in Dict.Values)
        {
            if (!m_cacheByHeroId_dict.ContainsKey(item.heroId))
                m_cacheByHeroId_dict[item.heroId] = new List<Model>();
            m_cacheByHeroId_dict[item.heroId].Add(item);
        }
    }

    public List<Model> GetListByReleaseId(int skillReleaseId)
    {
        if (m_cacheByReleaseId_dict == null)
            InitCacheByReleaseId();

        // The cached list itself is returned, so changes a caller makes alter the cache. A missing
        // key gets a new empty list that is not stored.
        if (m_cacheByReleaseId_dict.ContainsKey(skillReleaseId))
            return m_cacheByReleaseId_dict[skillReleaseId];

        return new List<Model>();
    }

    public List<Model> GetListByHeroId(int heroId)
    {
        if (m_cacheByHeroId_dict == null)
            InitCacheByHeroId();

        if (m_cacheByHeroId_dict.ContainsKey(heroId))
            return m_cacheByHeroId_dict[heroId];

        return new List<Model>();
    }
}
