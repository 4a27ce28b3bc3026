/*
 * Loads the hero gather level table keyed by level, in which each row gives the needed experience
 * and a male and a female name, and answers lookups by level plus the highest level. Load builds
 * the path and passes DoParse to a DictFileReader; DoParse fills m_dict and then fires the stored
 * callback with the file name. GetMaxLevel scans the parsed table once and caches the result, so
 * it should only be called after parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄聚集等级，等级用于显示性别头像[仅男女聚集用]，存储至hero_gather_level.txt，字典来源/hero_gather_level.txt
/// </summary>
public class DictHeroGatherLevel
{
    /// <summary>
    /// Rebuilt on each parse; null before the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// -1 means "not yet computed". It is not reset when the table is parsed again, so a cached
    /// maximum survives a reload.
    /// </summary>
    private int m_maxLevel = -1;

    /// <summary>
    /// 英雄聚集等级，等级用于显示性别头像[仅男女聚集用]，存储至hero_gather_level.txt
    /// </summary>
    public DictHeroGatherLevel() { }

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
    public Model GetModel(int level)
    {
        if (m_dict == null)
        {
            // Before parsing, this logs an error and returns null.
            Debug.LogError("DictHeroGatherLevel m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(level))
        {
            // A missing level returns null without logging.
            return null;
        }
        return m_dict[level];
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
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_gather_level.txt";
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
            key.level = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.needExp = DictTypeConvert.ParseInt(itemStrArr[1]);
            key.maleName = DictTypeConvert.ParseString(itemStrArr[2]);
            key.femaleName = DictTypeConvert.ParseString(itemStrArr[3]);
            // The level column is the key: a repeated level keeps the first row and logs the rest.
            if (!m_dict.ContainsKey(key.level))
            {
                m_dict.Add(key.level, key);
            }
            else
            {
                Debug.LogError("DictHeroGatherLevel Parse:Same Key = " + key.level);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }

    public int GetMaxLevel()
    {
        // The cached value is returned only once it differs from -1.
        if (m_maxLevel != -1)
        {
            return m_maxLevel;
        }

        // For levels 1 to 30 the result is 30. An empty table leaves the value at -1, so every
        // call scans again; a null Dict throws here.
        foreach (Model model in Dict.Values)
        {
            if (model.level > m_maxLevel)
            {
                m_maxLevel = model.level;
            }
        }

        return m_maxLevel;
    }

    /// <summary>
    /// 字典对象
    /// </summary>
    [Serializable]
    public class Model
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 需求经验[暂无作用，每经验表格：hero_gather_exp.txt]
        /// </summary>
        public int needExp;
        /// <summary>
        /// 男性名字[客户端用]
        /// </summary>
        public string maleName;
        /// <summary>
        /// 女性名字[客户端用]
        /// </summary>
        public string femaleName;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // A shallow copy; every field is either a value type or a string.
            return this.MemberwiseClone() as Model;
        }
    }
}
