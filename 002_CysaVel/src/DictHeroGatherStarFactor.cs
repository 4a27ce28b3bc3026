/*
 * Loads the star factor table, which maps each star id to a factor, and answers lookups by star
 * id. Load joins the folder and the file name and hands DoParse to a DictFileReader. DoParse
 * rebuilds m_dict from the rows and then reports the file name through the callback that Load
 * stored. Lookups see only the most recent parse, and before any parse Dict is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄聚集：略过数据层，英雄聚集用星级系数，存储至hero_gather_star_factor.txt，字典来源/hero_gather_star_factor.txt
/// </summary>
public class DictHeroGatherStarFactor
{
    /// <summary>
    /// Replaced on every parse; null until the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄聚集：略过数据层，英雄聚集用星级系数，存储至hero_gather_star_factor.txt
    /// </summary>
    public DictHeroGatherStarFactor() { }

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
    public Model GetModel(int starId)
    {
        if (m_dict == null)
        {
            // Before parsing, this logs an error and returns null.
            Debug.LogError("DictHeroGatherStarFactor m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(starId))
        {
            // An unknown star id returns null without logging.
            return null;
        }
        return m_dict[starId];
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
        // m_dict is filled, and the callback fires, only when the reader calls DoParse.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_gather_star_factor.txt";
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
            // A null or empty row ends the table; every other row needs at least two columns.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.starId = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.starFactor = DictTypeConvert.ParseDouble(itemStrArr[1]);
            // A repeated star id keeps the first row and logs the later ones.
            if (!m_dict.ContainsKey(key.starId))
            {
                m_dict.Add(key.starId, key);
            }
            else
            {
                Debug.LogError("DictHeroGatherStarFactor Parse:Same Key = " + key.starId);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            // The callback is skipped when Load was given null.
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
        /// 星级ID
        /// </summary>
        public int starId;
        /// <summary>
        /// 星级系数
        /// </summary>
        public double starFactor;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // A shallow copy; both fields are value types, so the copy is independent.
            return this.MemberwiseClone() as Model;
        }
    }
}
