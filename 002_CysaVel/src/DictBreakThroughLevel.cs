/*
 * Loads break_through_level.txt into a dictionary keyed by the level column rather than an id, and
 * returns rows by level. Load builds the path and hands DoParse to a DictFileReader. DoParse fills
 * m_dict from seven columns, four of them integer arrays, and then passes the file name to the
 * stored callback. Lookups before that parse find m_dict null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//逢魔破
public class DictBreakThroughLevel
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughLevel()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// The key is the level parsed from the first column; an unknown level returns null, and a call
    /// before loading logs an error and returns null.
    /// </summary>
    public Model GetModel(int level)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBreakThroughLevel m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(level))
            return m_dict[level];

        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();
        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "break_through_level.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.level = DictTypeConvert.ParseInt(fields[0]);
            model.type = DictTypeConvert.ParseInt(fields[1]);
            model.sceneid = DictTypeConvert.ParseInt(fields[2]);
            model.monsterPosIds = DictTypeConvert.ParseArrayInt(fields[3]);
            model.myPosIds = DictTypeConvert.ParseArrayInt(fields[4]);
            model.copyTimeLevel = DictTypeConvert.ParseArrayInt(fields[5]);
            model.obsids = DictTypeConvert.ParseArrayInt(fields[6]);
            // Rows that repeat a level keep only the first; the rest are logged and skipped.
            if (!m_dict.ContainsKey(model.level))
                m_dict.Add(model.level, model);
            else
                Debug.LogError("DictBreakThroughLevel Parse:Same Key = " + model.level);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int level;
        public int type;
        public int sceneid;
        public List<int> monsterPosIds;
        public List<int> myPosIds;
        public List<int> copyTimeLevel;
        public List<int> obsids;

        /// <summary>
        /// The copy is shallow: the four List&lt;int&gt; fields still point at the same lists as
        /// the original.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
