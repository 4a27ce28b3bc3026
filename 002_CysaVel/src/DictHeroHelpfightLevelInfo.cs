/*
 * Loads the hero helper level table keyed by level, in which each row lists property gains,
 * success chances and two cost lists, and answers lookups by level. Load builds the path and
 * passes DoParse to a DictFileReader; DoParse fills m_dict and then fires the stored callback with
 * the file name. Unlike most tables, every non-key column is parsed into a list, so one row can
 * carry several values per column.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄助战：每级增加属性及成功概率，存储至hero_helpfight_level_info.txt，字典来源/hero_helpfight_level_info.txt
/// </summary>
public class DictHeroHelpfightLevelInfo
{
    /// <summary>
    /// Replaced on every parse; null until the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// 英雄助战：每级增加属性及成功概率，存储至hero_helpfight_level_info.txt
    /// </summary>
    public DictHeroHelpfightLevelInfo() { }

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
            Debug.LogError("DictHeroHelpfightLevelInfo m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(level))
        {
            // A level missing from the table returns null without logging.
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
        // Rows appear in m_dict only after the reader calls DoParse.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_helpfight_level_info.txt";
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
            // The level column is the dictionary key, so each level has exactly one row.
            key.level = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.propertyAdd = DictTypeConvert.ParseArrayDouble(itemStrArr[1]);//若有多个数值，升级属性=A+B+C*[0~本次属性]随机
            key.chance = DictTypeConvert.ParseArrayDouble(itemStrArr[2]);//若有多个数值，升级成功率=A+B+C*[0~本次属性]随机
            // Both cost columns are kept as raw string lists; turning them into ids and counts is
            // left to the caller.
            key.cost = DictTypeConvert.ParseArrayString(itemStrArr[3]);
            key.resCost = DictTypeConvert.ParseArrayString(itemStrArr[4]);//资源消耗数量配置不消耗为1，消耗为-1

            // A repeated level keeps the first row and logs the rest.
            if (!m_dict.ContainsKey(key.level))
            {
                m_dict.Add(key.level, key);
            }
            else
            {
                Debug.LogError("DictHeroHelpfightLevelInfo Parse:Same Key = " + key.level);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
    /// <summary>
    /// 英雄助战：每级增加属性及成功概率，存储至hero_helpfight_level_info.txt
    /// </summary>
    [Serializable]
    public class Model
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 若有多个数值，升级属性=A+B+C*[0~本次属性]随机
        /// </summary>
        public List<double> propertyAdd;
        /// <summary>
        /// 若有多个数值，升级成功率=A+B+C*[0~本次属性]随机
        /// </summary>
        public List<double> chance;
        /// <summary>
        /// 鼓舞消耗[柔/刚：材料配置的Goods表中的id,常量：材料的名称（常量额外需求），数量]
        /// </summary>
        public List<string> cost;
        /// <summary>
        /// 资源消耗数量配置不消耗为1，消耗为-1
        /// </summary>
        public List<string> resCost;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // MemberwiseClone is shallow: the clone shares the propertyAdd, chance, cost and
            // resCost lists with the original.
            return this.MemberwiseClone() as Model;
        }
    }
}
