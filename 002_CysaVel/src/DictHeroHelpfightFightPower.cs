/*
 * Loads the hero helper combat power table, in which each row holds the per-stat parameters for
 * one helper id, and answers lookups by id. Load joins the folder and the file name and hands
 * DoParse to a DictFileReader. DoParse builds m_dict from fixed column positions and then reports
 * the file name through the callback that Load stored. Dict is null, and GetModel logs an error,
 * until the first parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄助战：英雄助战战力系数，存储至hero_helpfight_fight_power.txt，字典来源/hero_helpfight_fight_power.txt  表格“主角属性系数”
/// </summary>
public class DictHeroHelpfightFightPower
{
    /// <summary>
    /// A fresh dictionary on each parse; null beforehand.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄助战：英雄助战战力系数，存储至hero_helpfight_fight_power.txt
    /// </summary>
    public DictHeroHelpfightFightPower() { }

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
        if (m_dict == null)
        {
            // Before parsing, this logs an error and returns null.
            Debug.LogError("DictHeroHelpfightFightPower m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(id))
        {
            // An unknown id returns null without logging.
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
        // m_dict and the callback both wait for the reader to call DoParse.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_helpfight_fight_power.txt";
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
            // A null or empty row ends the table; every other row needs at least six columns.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.id = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.hpParam = DictTypeConvert.ParseDouble(itemStrArr[1]);
            key.attackParam = DictTypeConvert.ParseDouble(itemStrArr[2]);
            // Column 3 is read as the magic defence parameter and column 4 as the physical one, so
            // the file must follow this order.
            key.magDefParam = DictTypeConvert.ParseDouble(itemStrArr[3]);
            key.phyDefParam = DictTypeConvert.ParseDouble(itemStrArr[4]);
            key.powerDefParam = DictTypeConvert.ParseDouble(itemStrArr[5]);
            // A repeated id keeps the first row and logs the rest.
            if (!m_dict.ContainsKey(key.id))
            {
                m_dict.Add(key.id, key);
            }
            else
            {
                Debug.LogError("DictHeroHelpfightFightPower Parse:Same Key = " + key.id);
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
        /// 助战ID，不是英雄ID，而是英雄对助战做出的行为
        /// </summary>
        public int id;
        /// <summary>
        /// 生命参数x/5/3
        /// </summary>
        public double hpParam;
        /// <summary>
        /// 攻击参数x/5/1.5
        /// </summary>
        public double attackParam;
        /// <summary>
        /// 魔防参数y/5/2
        /// </summary>
        public double magDefParam;
        /// <summary>
        /// 物防参数y/5/2
        /// </summary>
        public double phyDefParam;
        /// <summary>
        /// 主角战力参数=（x*0.4+y*0.2）*0.4
        /// </summary>
        public double powerDefParam;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // A shallow copy; every field is a double, so nothing is shared.
            return this.MemberwiseClone() as Model;
        }
    }
}
