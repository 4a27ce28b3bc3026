/*
 * Loads the hero sound resource table keyed by id and finds which row a hero uses for a given
 * speak type. Load hands DoParse to a DictFileReader; DoParse fills m_dict, then calls the stored
 * callback. GetModel_HeroId groups rows by heroId through InitCache on its first call. It then
 * scans that hero's rows for a matching speakType.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSoundRes
{
    [System.Serializable]
    public class Model
    {
	    public int id;//主键Id
	    public int heroId;//英雄Id
	    public int speakType;//说话类型
	    public List<int> soundIds;//声音Id组

        public virtual Model Clone()
        {
            // Shallow copy: soundIds is the same list in the clone and the original.
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }

    /// <summary>
    /// Returns null with a log before parsing, and null without one for an unknown id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSoundRes m_dict Is Null");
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
        return "hero_sound_res.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // A null or empty row ends parsing. Other rows need four columns, and column 3 is
            // parsed as an integer list.
            if (rowData == null ||
                rowData.Length == 0)
                break;
            
            Model model = new Model();
	        model.id = DictTypeConvert.ParseInt(rowData[0]);
	        model.heroId = DictTypeConvert.ParseInt(rowData[1]);
	        model.speakType = DictTypeConvert.ParseInt(rowData[2]);
	        model.soundIds = DictTypeConvert.ParseArrayInt(rowData[3]);

            // The first row per id is kept; later duplicates are logged.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictHeroSoundRes Parse:Same Key = " + model.id);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }

    /// <summary>
    /// 获取指定类型的说话音效
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="soundType"></param>
    /// <returns></returns>
    public Model GetModel_HeroId(int heroId, Battle.HeroSpeakSound soundType)
    {
        if (m_cache_dict == null)
            InitCache();

        // Returns the first row in the hero's list whose speakType equals the enum's integer
        // value. For example, an enum value that casts to 2 matches a row with speakType 2.
        // Returns null when the hero has no rows or none match.
        if (m_cache_dict.ContainsKey(heroId))
        {
            foreach(Model m_model in m_cache_dict[heroId])
            {
                if (m_model.speakType == (int)soundType)
                    return m_model;
            }
            return null;
        }
        return null;
    }

    Dictionary<int, List<Model>> m_cache_dict = null;
    public void InitCache()
    {
        // Each call rebuilds the grouping. Rows are appended in Dict enumeration order, which
        // decides which row GetModel_HeroId finds first when two rows share heroId and speakType.
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (var item in Dict.Values)
        {
            if (m_cache_dict.ContainsKey(item.heroId))
                m_cache_dict[item.heroId].Add(item);
            else
            {
                List<Model> m_list = new List<Model>();
                m_list.Add(item);
                m_cache_dict.Add(item.heroId, m_list);
            }
        }
    }
}
