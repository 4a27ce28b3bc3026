/*
 * Loads skill_sound.txt into a lookup of sound rows keyed by id, and keeps two groupings of the
 * same rows, one by skillId and one by heroId. Load builds the path and gives DoParse to a
 * DictFileReader; DoParse fills m_dict and then reports the file name to the stored callback. Each
 * grouping is built on first use by its Get method through the matching Init method, so a parsed
 * table is needed before either query.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 技能声音
/// </summary>
public class DictSkillSound
{
    private Dictionary<int,DictSkillSound.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// skillId to rows; stays null until InitCacheBySkillId first runs.
    /// </summary>
    private Dictionary<int,List<Model>> m_cacheBySkillId_dict = null;
    /// <summary>
    /// heroId to rows; stays null until InitCacheByHeroId runs.
    /// </summary>
    private Dictionary<int,List<Model>> m_cacheByHeroId_dict = null;

    public DictSkillSound() {
    }

    public Dictionary<int,DictSkillSound.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Null for an unparsed table (logged) or an unknown id (silent).
    /// </summary>
    public DictSkillSound.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSkillSound m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// "Dict" and "Dict/" both give "Dict/skill_sound.txt"; DoParse later receives the reader
    /// through the callback.
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string tmpPath = path;
        if(!tmpPath.EndsWith("/")){
            tmpPath += "/";
        }
        tmpPath += GetFileName();

        DictFileReader fileReader = new DictFileReader(tmpPath,new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "skill_sound.txt";
    }

    /// <summary>
    /// Each row needs at least five columns; a repeated id keeps the first row and logs the later
    /// one.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictSkillSound.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSkillSound.Model model = new DictSkillSound.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.heroId = DictTypeConvert.ParseInt(strArray[1]);
            model.skillId = DictTypeConvert.ParseInt(strArray[2]);
            model.soundID = DictTypeConvert.ParseInt(strArray[3]);
            model.DelayTime = DictTypeConvert.ParseDouble(strArray[4]);
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictSkillSound Parse:Same Key = " + model.id);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    /// <summary>
    /// Returns at once if the grouping exists, so it is built just once. Rows with skillId 7, 7 and
    /// 9 give two entries under 7 and one entry under 9.
    /// </summary>
    public void InitCacheBySkillId(){
        if(m_cacheBySkillId_dict!= null)
        {
            return;
        }
        m_cacheBySkillId_dict = new Dictionary<int, List<DictSkillSound.Model>>();
        foreach (var item in Dict.Values)
        {
            if(!m_cacheBySkillId_dict.ContainsKey(item.skillId))
            {
                m_cacheBySkillId_dict[item.skillId] = new List<DictSkillSound.Model>();
            }
            m_cacheBySkillId_dict[item.skillId].Add(item);
        }
    }

    /// <summary>
    /// Unlike the skill grouping, this one is rebuilt from Dict each time it is called.
    /// </summary>
    public void InitCacheByHeroId(){
        m_cacheByHeroId_dict = new Dictionary<int, List<DictSkillSound.Model>>();
        foreach (var item in Dict.Values)
        {
            if(!m_cacheByHeroId_dict.ContainsKey(item.heroId))
            {
                m_cacheByHeroId_dict[item.heroId] = new List<DictSkillSound.Model>();
            }
            m_cacheByHeroId_dict[item.heroId].Add(item);
        }
    }

    /// <summary>
    /// Known skills return the cached list; an unknown skill gets a new empty list that is not
    /// cached.
    /// </summary>
    public List<DictSkillSound.Model> GetModelBySkillId(int skillId){
        if(m_cacheBySkillId_dict == null)
        {
            InitCacheBySkillId();
        }
        if(m_cacheBySkillId_dict.ContainsKey(skillId))
        {
            return m_cacheBySkillId_dict[skillId];
        }else
        {
            return new List<DictSkillSound.Model>();
        }      
    }

    /// <summary>
    /// Same pattern as the skill query, but keyed by heroId.
    /// </summary>
    public List<DictSkillSound.Model> GetModelByHeroId(int heroId){
        if(m_cacheByHeroId_dict == null)
        {
            InitCacheByHeroId();
        }
        if(m_cacheByHeroId_dict.ContainsKey(heroId))
        {
            return m_cacheByHeroId_dict[heroId];
        }else
        {
            return new List<DictSkillSound.Model>();
        }      
    }


    [System.Serializable]
    public class Model{
        public int id;
        public int heroId;
        public int skillId;
        public int soundID;
        public double DelayTime;

        /// <summary>
        /// Shallow copy; all fields are numbers.
        /// </summary>
        public virtual DictSkillSound.Model Clone()
        {
            return base.MemberwiseClone () as DictSkillSound.Model;
        }
    }
}
