using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero_animation.txt keyed by id: one clip of one model resource, its length,
/// whether the weapon (arm) has a clip of that name too, and the battle type it is loaded for
/// (0, All, for every type). InitCache groups the rows by resource for the lookups by name.
/// </summary>
public class DictHeroAnimation
{
    [Serializable]
    public class Model
    {
        public int id;
        public string resName;
        public string animName;
        public float animLength;
        public int hasArm;
        public int battleType;
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Rows by resource name, then by clip name; built by InitCache, or on the first lookup.
    /// </summary>
    private Dictionary<string, Dictionary<string, Model>> m_resCache;
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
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
        return "hero_animation.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        m_resCache = null;
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs six cells.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.resName = DictTypeConvert.ParseString(strArr[1]);
            model.animName = DictTypeConvert.ParseString(strArr[2]);
            model.animLength = (float)DictTypeConvert.ParseDouble(strArr[3]);
            model.hasArm = DictTypeConvert.ParseInt(strArr[4]);
            model.battleType = DictTypeConvert.ParseInt(strArr[5]);
            // Duplicate ids keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroAnimation Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// A clip named twice for one resource keeps its first row.
    /// </summary>
    public void InitCache()
    {
        m_resCache = new Dictionary<string, Dictionary<string, Model>>();
        foreach (Model item in m_dict.Values)
        {
            Dictionary<string, Model> clips;
            if (!m_resCache.TryGetValue(item.resName, out clips))
            {
                clips = new Dictionary<string, Model>();
                m_resCache.Add(item.resName, clips);
            }
            if (!clips.ContainsKey(item.animName))
            {
                clips.Add(item.animName, item);
            }
        }
    }

    private Dictionary<string, Model> GetClips(string resName)
    {
        if (m_resCache == null)
        {
            InitCache();
        }
        Dictionary<string, Model> clips;
        m_resCache.TryGetValue(resName, out clips);
        return clips;
    }

    /// <summary>
    /// Null when the resource has no clip of that name.
    /// </summary>
    public Model GetHeroAniModel(string resName, string animName)
    {
        Dictionary<string, Model> clips = GetClips(resName);
        Model model;
        if (clips == null || !clips.TryGetValue(animName, out model))
        {
            return null;
        }
        return model;
    }

    public bool HasArmAnim(string resName, string animName)
    {
        Model model = GetHeroAniModel(resName, animName);
        return model != null && model.hasArm > 0;
    }

    /// <summary>
    /// Clip names of the model for a battle type; All asks for every clip.
    /// </summary>
    public List<string> GetAnimOfModel(string resName, DictBattleTypeEnum type)
    {
        return GetAnims(resName, type, false);
    }

    /// <summary>
    /// Clip names that the weapon has too, for a battle type; All asks for every one.
    /// </summary>
    public List<string> GetAnimOfArm(string resName, DictBattleTypeEnum type)
    {
        return GetAnims(resName, type, true);
    }

    private List<string> GetAnims(string resName, DictBattleTypeEnum type, bool armOnly)
    {
        List<string> names = new List<string>();
        Dictionary<string, Model> clips = GetClips(resName);
        if (clips == null)
        {
            return names;
        }
        foreach (Model item in clips.Values)
        {
            if (armOnly && item.hasArm <= 0)
            {
                continue;
            }
            if (type == DictBattleTypeEnum.All || item.battleType == (int)DictBattleTypeEnum.All || item.battleType == (int)type)
            {
                names.Add(item.animName);
            }
        }
        return names;
    }
}
