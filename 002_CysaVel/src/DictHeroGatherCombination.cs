/*
 * Reads the hero gather combination table into a dictionary keyed by id and answers lookups from
 * it. Load builds the file path from a folder plus GetFileName, then hands DoParse to a
 * DictFileReader. DoParse fills m_dict row by row and finally reports the file name through the
 * callback that Load stored. Dict and GetModel only hold data after DoParse has run: before that,
 * Dict is null and GetModel logs an error. Each Model row carries names, a hero id list, several
 * effect filter lists and four stat values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄聚集组合：配置了组合id对应的英雄、效果，字典英雄来源/hero_gather_combination.txt
/// </summary>
public class DictHeroGatherCombination
{
    /// <summary>
    /// Replaced by a fresh dictionary on every parse, so loading again drops all earlier rows; null
    /// until the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    /// <summary>
    /// Set by Load and read at the end of DoParse; a later Load overwrites it.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄聚集组合：配置了组合id对应的英雄、效果
    /// </summary>
    public DictHeroGatherCombination() { }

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
        // Before any parse the lookup logs an error and returns null instead of throwing.
        if (m_dict == null)
        {
            Debug.LogError("DictHeroGatherCombination m_dict Is Null");
            return null;
        }

        // An unknown id returns null without logging, so callers must check for null.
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
        // Adds the separator only when it is missing, so "Dict" and "Dict/" both give
        // "Dict/hero_gather_combination.txt". An empty path gives "/hero_gather_combination.txt",
        // and a null path throws here.
        if (!url.EndsWith("/"))
        {
            url = url + "/";
        }
        url = url + GetFileName();
        // The reader is given DoParse as its callback, so when m_dict is filled and when the
        // finished callback fires depend on when the reader calls it.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_gather_combination.txt";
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
            // A null or empty row ends the table. Every other row needs at least 13 columns, or
            // the fixed indices below throw.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.id = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.name = DictTypeConvert.ParseTextString(itemStrArr[1]);
            key.desc = DictTypeConvert.ParseTextString(itemStrArr[2]);
            key.detail = DictTypeConvert.ParseTextString(itemStrArr[3]);
            key.heros = DictTypeConvert.ParseArrayInt(itemStrArr[4]);
            key.effectCarrers = DictTypeConvert.ParseArrayInt(itemStrArr[5]);
            key.effectGenders = DictTypeConvert.ParseArrayInt(itemStrArr[6]);
            key.hp = DictTypeConvert.ParseDouble(itemStrArr[7]);
            key.attack = DictTypeConvert.ParseDouble(itemStrArr[8]);
            key.phyDefence = DictTypeConvert.ParseDouble(itemStrArr[9]);
            key.magDefence = DictTypeConvert.ParseDouble(itemStrArr[10]);
            key.effectclass = DictTypeConvert.ParseArrayInt(itemStrArr[11]);
            key.effectHero = DictTypeConvert.ParseArrayInt(itemStrArr[12]);
            // When an id repeats, the first row is kept and the later rows are only logged.
            if (!m_dict.ContainsKey(key.id))
            {
                m_dict.Add(key.id, key);
            }
            else
            {
                Debug.LogError("DictHeroGatherCombination Parse:Same Key = " + key.id);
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
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 介绍
        /// </summary>
        public string desc;
        /// <summary>
        /// 详细
        /// </summary>
        public string detail;
        /// <summary>
        /// 英雄ID列表
        /// </summary>
        public List<int> heros;
        /// <summary>
        /// 职业列表
        /// </summary>
        public List<int> effectCarrers;
        /// <summary>
        /// 性别列表
        /// </summary>
        public List<int> effectGenders;
        /// <summary>
        /// 血量
        /// </summary>
        public double hp;
        /// <summary>
        /// 攻击
        /// </summary>
        public double attack;
        /// <summary>
        /// 物防
        /// </summary>
        public double phyDefence;
        /// <summary>
        /// 魔防
        /// </summary>
        public double magDefence;
        /// <summary>
        /// 种族列表
        /// </summary>
        public List<int> effectclass;
        /// <summary>
        /// 英雄类列表
        /// </summary>
        public List<int> effectHero;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // MemberwiseClone makes a shallow copy: the clone shares the same heros and effect
            // List instances, so changing a list through one object changes it for both.
            return this.MemberwiseClone() as Model;
        }
    }
}
