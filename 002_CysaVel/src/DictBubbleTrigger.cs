/*
 * Loads bubble_trigger.txt into a dictionary keyed by id and adds a lookup by type and parameters
 * on top of it. Load and DoParse fill m_dict and then call the stored callback. GetModelByParam
 * first runs CheckLoad, which builds m_cacheEnemy once from m_dict, and then searches that cache.
 * Only rows of type 1 are indexed, so only type 1 queries can return a row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 气泡库
/// </summary>
public class DictBubbleTrigger
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Groups type 1 rows by their param1 value; built lazily by CheckLoad and null before then.
    /// </summary>
    private Dictionary<int, List<Model>> m_cacheEnemy;

    /// <summary>
    /// Set only by CheckLoad and never cleared, so the cache keeps reflecting m_dict as it was on
    /// the first GetModelByParam call, even if the table is loaded again.
    /// </summary>
    private bool m_loaded = false;
    public DictBubbleTrigger()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBubbleTrigger m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
            return m_dict[id];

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
        return "bubble_trigger.txt";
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
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.type = DictTypeConvert.ParseInt(fields[1]);
            model.content = DictTypeConvert.ParseString(fields[2]);
            model.param1 = DictTypeConvert.ParseInt(fields[3]);
            model.param2 = DictTypeConvert.ParseInt(fields[4]);
            model.param3 = DictTypeConvert.ParseInt(fields[5]);
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBubbleTrigger Parse:Same Key = " + model.id);
        }

        if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    public void CheckLoad()
    {
        if (m_loaded)
            return;

        m_cacheEnemy = new Dictionary<int, List<Model>>();
        
        // m_dict must already be parsed here; a null m_dict makes this foreach throw
        // NullReferenceException.
        foreach (Model mode in m_dict.Values) 
        {
            int type = mode.type ;
            switch (type) 
            {
            case 1 :
                    if (!m_cacheEnemy.ContainsKey(mode.param1)) 
                    {
                        m_cacheEnemy.Add(mode.param1,new List<Model>());
                    }
                    // Rows sharing a param1 go into one list in the order m_dict.Values yields
                    // them, and that order decides which row GetModelByParam returns first.
                    m_cacheEnemy[mode.param1].Add(mode);
                break;
            }
        }

        m_loaded = true;
    }

    /// <summary>
    /// 根据参数获取配置
    /// </summary>
    public Model GetModelByParam(int type,int param1 = 0,int param2 = 0)
    {
        CheckLoad();

        switch (type) 
        {
            case 1 :
                if (!m_cacheEnemy.ContainsKey(param1))
                    return null;
                List<Model> list = m_cacheEnemy[param1];
                foreach (Model mode in list) 
                {
                    // Returns the first row in the param1 list whose param2 matches; param3 is not
                    // consulted. Example: type 1 rows (id 10, param1 7, param2 0) and (id 11,
                    // param1 7, param2 2) give id 11 for (1, 7, 2), id 10 for (1, 7), and null for
                    // (1, 8) or any other type.
                    if (mode.param2 == param2)
                    {
                        return mode;
                    }
                }
                break;
        }

        return null;
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public int type;
        public string content;
        public int param1;
        public int param2;
        public int param3;

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
