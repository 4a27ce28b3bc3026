/*
 * Loads the all-helper star bonus table, in which each row gives a total star threshold and a
 * property increase, and answers lookups by id. Load builds the path from a folder and GetFileName
 * and passes DoParse to a DictFileReader; DoParse fills m_dict and then calls the stored callback.
 * Because rows are keyed by id alone, each id can hold only one threshold and bonus pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄助战：全助战集星效果，存储至hero_helpfight_all_star_buf.txt，字典来源/hero_helpfight_all_star_buf.txt
/// </summary>
public class DictHeroHelpfightAllStarBuf
{
    /// <summary>
    /// Rebuilt on every parse; null before the first parse.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 英雄助战：全助战集星效果，存储至hero_helpfight_all_star_buf.txt
    /// </summary>
    public DictHeroHelpfightAllStarBuf() { }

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
            Debug.LogError("DictHeroHelpfightAllStarBuf m_dict Is Null");
            return null;
        }

        if (!m_dict.ContainsKey(id))
        {
            // An unknown id returns null without logging, so callers need a null check.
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
        // Parsing happens when the reader calls DoParse, not necessarily before Load returns.
        DictFileReader dfReader = new DictFileReader(url, DoParse);
    }
    /// <summary>
    /// 配置文件名
    /// </summary>
    public string GetFileName()
    {
        return "hero_helpfight_all_star_buf.txt";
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
            // A null or empty row ends the table; every other row needs at least three columns.
            if (itemStrArr == null || itemStrArr.Length == 0)
                break;

            Model key = new Model();
            key.id = DictTypeConvert.ParseInt(itemStrArr[0]);
            key.totalStar = DictTypeConvert.ParseInt(itemStrArr[1]);
            key.propertyAdd = DictTypeConvert.ParseDouble(itemStrArr[2]);
            // A second row with the same id, even with a different star threshold, is dropped and
            // logged.
            if (!m_dict.ContainsKey(key.id))
            {
                m_dict.Add(key.id, key);
            }
            else
            {
                Debug.LogError("DictHeroHelpfightAllStarBuf Parse:Same Key = " + key.id);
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
        /// 角色id，如果为0则不按照角色处理
        /// </summary>
        public int id;
        /// <summary>
        /// 触发星级条件，满星需要总星级数
        /// </summary>
        public int totalStar;
        /// <summary>
        /// 属性增加
        /// </summary>
        public double propertyAdd;

        public Model() { }
        public virtual Model Clone()//克隆自身
        {
            // A shallow copy of three value fields, which leaves the copy fully independent.
            return this.MemberwiseClone() as Model;
        }
    }
}
