/*
 * Loads the gift factor table, in which each row gives a factor for an inclusive range of gift
 * levels, and adds a cache keyed by level. Load and DoParse fill the id-keyed m_dict and then fire
 * the stored callback. InitCache expands each row's range into one cache entry per level.
 * GetModelByLevel builds that cache on first use, so it must not be called before parsing has
 * finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄聚集：天赋等级的效果，存储至hero_gather_gift_factor.txt，字典来源/hero_gather_gift_factor.txt
/// </summary>
public class DictHeroGatherGiftFactor
{
    /// <summary>
    /// A new dictionary on every parse; null until the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄聚集：天赋等级的效果，存储至hero_gather_gift_factor.txt
    /// </summary>
    public DictHeroGatherGiftFactor() { }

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
    public Model GetModel(int id)
    {
        // Before parsing, this logs an error and returns null.
        if (m_dict == null)
        {
            Debug.LogError("DictHeroGatherGiftFactor m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(id))
        {
            return null;
        }
        return m_dict[id];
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
        // Parsing and the finished callback run whenever the reader calls DoParse.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_gather_gift_factor.txt";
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
            // A null or empty row ends the table; every other row needs at least four columns.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.id = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.giftLevelStart = DictTypeConvert.ParseInt(itemStrArr[1]);
            key.giftLevelEnd = DictTypeConvert.ParseInt(itemStrArr[2]);
            key.factor = DictTypeConvert.ParseDouble(itemStrArr[3]);
            // A repeated id keeps the first row and logs the others.
            if (!m_dict.ContainsKey(key.id))
            {
                m_dict.Add(key.id, key);
            }
            else
            {
                Debug.LogError("DictHeroGatherGiftFactor Parse:Same Key = " + key.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
    /// <summary>
    /// 字典对象
    /// </summary>
    [Serializable]
    public class Model
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;
        /// <summary>
        /// giftLevelStart
        /// </summary>
        public int giftLevelStart;
        /// <summary>
        /// giftLevelEnd
        /// </summary>
        public int giftLevelEnd;
        /// <summary>
        /// 系数
        /// </summary>
        public double factor;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            return this.MemberwiseClone() as Model;
        }
    }

    /// <summary>
    /// Maps each single gift level to the row whose range covers it. Built once by InitCache and
    /// not rebuilt when the table is parsed again.
    /// </summary>
    private Dictionary<int, Model> m_level_model_dict;

    /// <summary>
    /// [主逻辑用]取得指定级别的效果，key是level，value是对应的数据
    /// </summary>
    public Model GetModelByLevel(int level)
    {
        if (m_level_model_dict == null)
        {
            // The cache is built on the first call; if m_dict is still null at that point,
            // InitCache throws when it reads Dict.Values.
            InitCache();
        }
        if (m_level_model_dict.ContainsKey(level))
        {
            return m_level_model_dict[level];
        }
        // A level outside every configured range gives null.
        return null;
    }

    /// <summary>
	/// 加载完配置文件后，可以初始化一些要用到的数据
	/// </summary>
    public void InitCache()
    {
        if (m_level_model_dict != null)
        {
            // This guard makes the cache one-shot, so later calls keep the first build.
            return;
        }
        m_level_model_dict = new Dictionary<int, Model>();
        foreach (Model model in this.Dict.Values)
        {
            int start = model.giftLevelStart;
            int end = model.giftLevelEnd;
            // The range includes both ends: start 1 and end 3 add levels 1, 2 and 3, while a start
            // greater than the end adds nothing. If two rows' ranges overlap, Add throws on the
            // shared level, so ranges must not overlap.
            for (int i = start; i <= end; i++)
            {
                m_level_model_dict.Add(i, model);
            }
        }
    }
}
