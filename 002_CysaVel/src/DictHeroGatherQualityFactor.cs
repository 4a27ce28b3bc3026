/*
 * Loads the quality factor table, which maps each quality id to a factor, and answers lookups by
 * quality id. Load joins the folder and the file name and passes DoParse to a DictFileReader.
 * DoParse fills m_dict and then calls the callback that Load stored, passing the file name. Dict
 * and GetModel reflect only the most recent parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄聚集：略过数据层，英雄聚集用品质系数，存储至hero_gather_quality_factor.txt，字典来源/hero_gather_quality_factor.txt
/// </summary>
public class DictHeroGatherQualityFactor
{
    /// <summary>
    /// Null until the first parse and replaced on each later one.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄聚集：略过数据层，英雄聚集用品质系数，存储至hero_gather_quality_factor.txt
    /// </summary>
    public DictHeroGatherQualityFactor() { }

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
    public Model GetModel(int qualityId)
    {
        if (m_dict == null)
        {
            // Before parsing, this logs an error and returns null.
            Debug.LogError("DictHeroGatherQualityFactor m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(qualityId))
        {
            // An unknown quality id returns null without logging, so callers must handle the
            // missing case.
            return null;
        }
        return m_dict[qualityId];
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
        // "Dict" becomes "Dict/hero_gather_quality_factor.txt"; a null path throws on EndsWith.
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
        return "hero_gather_quality_factor.txt";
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
            // A null or empty row ends the table; every other row needs two columns, the id and
            // the factor.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.qualityId = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.qualityFactor = DictTypeConvert.ParseDouble(itemStrArr[1]);
            // A repeated quality id keeps the first row and logs the rest.
            if (!m_dict.ContainsKey(key.qualityId))
            {
                m_dict.Add(key.qualityId, key);
            }
            else
            {
                Debug.LogError("DictHeroGatherQualityFactor Parse:Same Key = " + key.qualityId);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            // The callback fires only if Load was given one, and the file name is the only value
            // it receives.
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
        /// 品质ID
        /// </summary>
        public int qualityId;
        /// <summary>
        /// 品质系数
        /// </summary>
        public double qualityFactor;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
