/*
 * Loads the hero level table keyed by a row id, in which each row ties an aptitude and a level to
 * required experience and a player level limit, and adds lookups by aptitude and level. Load and
 * DoParse fill m_dict and report through the callback. The two-argument GetModel and GetMaxLevel
 * scan Dict linearly the first time a pair or an aptitude is asked for, then remember the answer.
 * Both caches live as long as the object and are not cleared on a reparse, so they should be used
 * only after loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄等级配置，存储至hero_level.txt，字典来源/hero_level.txt
/// </summary>
public class DictHeroLevel
{
    /// <summary>
    /// Replaced on every parse; null until the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// 英雄等级配置，存储至hero_level.txt
    /// </summary>
    public DictHeroLevel() { }

    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    /// <summary>
    /// 通过id获取字典实例
    /// </summary>
    public Model GetModel(int keyId)
    {
        if (m_dict == null)
        {
            // Before parsing, this logs an error and returns null.
            Debug.LogError("DictHeroLevel m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(keyId))
        {
            // An unknown row id returns null without logging.
            return null;
        }
        return m_dict[keyId];
    }

    /// <summary>
    /// 加载文件。每个配置文件一定要实现这个函数
    /// </summary>
    /// <param name="path">文件路径（完整路径） </param>
    /// <param name="callBack">加载成功后回调方法 </param>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;

        string url = path;
        if (!url.EndsWith("/"))
        {
            url = url + "/";
        }
        url = url + GetFileName();
        // m_dict is filled when the reader calls DoParse.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_level.txt";
    }

    /// <summary>
    /// 解析方式
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] itemStrArr = fileReader.ReadRow();
            // A null or empty row ends the table; every other row needs at least five columns.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.keyId = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.aptitude = DictTypeConvert.ParseInt(itemStrArr[1]);
            key.level = DictTypeConvert.ParseInt(itemStrArr[2]);
            key.needLevelExp = DictTypeConvert.ParseInt(itemStrArr[3]);
            key.playerLvlLimit = DictTypeConvert.ParseInt(itemStrArr[4]);
            // Only the row id must be unique; several rows may share an aptitude and level, and
            // the two-argument lookup then returns whichever it meets first.
            if (!m_dict.ContainsKey(key.keyId))
            {
                m_dict.Add(key.keyId, key);
            }
            else
            {
                Debug.LogError("DictHeroLevel Parse:Same Key = " + key.keyId);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
    /// <summary>
    /// 英雄等级配置，存储至hero_level.txt
    /// </summary>
    [Serializable]
    public class Model
    {
        /// <summary>
        /// id
        /// </summary>
        public int keyId;
        /// <summary>
        /// 资质
        /// </summary>
        public int aptitude;
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 每级需要经验
        /// </summary>
        public int needLevelExp;
        /// <summary>
        /// 玩家等级限制
        /// </summary>
        public int playerLvlLimit;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            return this.MemberwiseClone() as Model;
        }
    }

    /// <summary>
    /// Memoises lookups by aptitude and level under string keys built by GetKey_Aptitude_Level,
    /// including lookups that found nothing.
    /// </summary>
    private Dictionary<string, Model> m_aptitude_level_dict;
    /// <summary>
    /// Memoises the highest level seen for each aptitude.
    /// </summary>
    private Dictionary<int, int> m_aptitude_maxLevel_dict;

    /// <summary>
    /// [主逻辑用]取得指定资质和级别刻录描述，key是aptitude_level，value是对应的数据
    /// </summary>
    public Model GetModel(int aptitude, int toLevel)
    {
        if (m_aptitude_level_dict == null)
        {
            m_aptitude_level_dict = new Dictionary<string, Model>();
        }
        // For aptitude 3 and level 5 the key is "aptitude=3&level=5".
        string key = GetKey_Aptitude_Level(aptitude, toLevel);
        if (m_aptitude_level_dict.ContainsKey(key))
        {
            return m_aptitude_level_dict[key];
        }
        Model target = null;
        // A linear scan over all rows that stops at the first match; a null Dict throws here.
        foreach (Model model in Dict.Values)
        {
            if (model.aptitude == aptitude && model.level == toLevel)
            {
                target = model;
                break;
            }
        }
        // Null results are cached too, so a pair that is missing stays null on later calls even if
        // the table is parsed again.
        m_aptitude_level_dict.Add(key, target);
        return target;
    }

    /// <summary>
    /// 根据资质和级别获取key
    /// </summary>
    public string GetKey_Aptitude_Level(int aptitude, int level)
    {
        // The "&" separator keeps pairs such as (1, 23) and (12, 3) from producing the same key.
        return "aptitude=" + aptitude + "&level=" + level;
    }

    /// <summary>
    /// 获取指定资质的最大级别
    /// </summary>
    public int GetMaxLevel(int aptitude)
    {
        if (m_aptitude_maxLevel_dict == null)
        {
            m_aptitude_maxLevel_dict = new Dictionary<int, int>();
        }
        if (m_aptitude_maxLevel_dict.ContainsKey(aptitude))
        {
            return m_aptitude_maxLevel_dict[aptitude];
        }
        // -1 is returned when no row has this aptitude; for levels 1 to 80 the result is 80.
        int maxLevel = -1;
        foreach (Model model in Dict.Values)
        {
            if (model.aptitude == aptitude && model.level > maxLevel)
            {
                maxLevel = model.level;
            }
        }
        // Stored whether or not a row was found, so a -1 result is also cached.
        m_aptitude_maxLevel_dict.Add(aptitude, maxLevel);
        return maxLevel;
    }
}
