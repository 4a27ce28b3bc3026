/*
 * Loads copy_order.txt into Models keyed by copy_order_id through the shared Load, DictFileReader
 * and DoParse sequence, which ends by calling back with the file name. Two cached lookups sit on
 * top of the parsed table: GetList_orders filters by copy_id, and GetList_copy_order filters by
 * copy_id and order together. Both scan Dict only on a cache miss, so they require DoParse to have
 * run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCopyOrder
{
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    Dictionary<int, Model> m_dict = null;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;

    public DictCopyOrder() { }

    /// <summary>
    /// Returns null when m_dict is not built yet (with an error log) or the key is missing.
    /// </summary>
    public Model GetModel(int copy_order_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCopyOrder m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(copy_order_id))
        {
            return m_dict[copy_order_id];
        }
        return null;
    }

    /// <summary>
    /// Normalizes the trailing slash once, so "Cfg" and "Cfg/" both yield "Cfg/copy_order.txt".
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string actualPath = path;
        if (!actualPath.EndsWith("/"))
        {
            actualPath = actualPath + "/";
        }
        actualPath = actualPath + GetFileName();
        DictFileReader fileReader = new DictFileReader(actualPath, DoParse);
    }

    public string GetFileName()
    {
        return "copy_order.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Rows other than the final null or empty one need at least 5 fields (indexes 0 to 4).
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.copy_order_id = DictTypeConvert.ParseInt(data[0]);
            model.copy_id = DictTypeConvert.ParseInt(data[1]);
            model.order = DictTypeConvert.ParseInt(data[2]);
            model.trigger_id = DictTypeConvert.ParseInt(data[3]);
            model.trigger_collection_id = DictTypeConvert.ParseString(data[4]);
            // A repeated copy_order_id keeps its first row; later rows are only logged.
            if (!m_dict.ContainsKey(model.copy_order_id))
            {
                m_dict.Add(model.copy_order_id, model);
            }
            else
            {
                Debug.LogError("DictCopyOrder Parse:Same Key = " + model.copy_order_id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }


    /// <summary>
    /// Maps copy_id to its matching rows. Despite the field name, it caches order rows.
    /// </summary>
    Dictionary<int, List<Model>> m_cache_dict_enemy;
    /// <summary>
    /// On a miss, collects every row whose copy_id matches and caches the list, empty or not. Later
    /// calls return that same instance.
    /// </summary>
    public List<Model> GetList_orders(int copyId)
    {
        if (m_cache_dict_enemy == null)
        {
            m_cache_dict_enemy = new Dictionary<int, List<Model>>();
        }

        if (m_cache_dict_enemy.ContainsKey(copyId))
        {
            return m_cache_dict_enemy[copyId];
        }

        List<Model> list = new List<Model>();
        foreach (Model model in Dict.Values)
        {
            if (model.copy_id == copyId)
            {
                list.Add(model);
            }
        }
        m_cache_dict_enemy.Add(copyId, list);
        return list;
    }

    /// <summary>
    /// Keyed by the string built below, so each (copyId, order) pair has its own list.
    /// </summary>
    Dictionary<string, List<Model>> m_cache_dict_order_enemy;
    public List<Model> GetList_copy_order(int copyId, int order)
    {
        if (m_cache_dict_order_enemy == null)
        {
            m_cache_dict_order_enemy = new Dictionary<string, List<Model>>();
        }
        // The separator keeps pairs apart: (1, 12) gives "1|12" and (11, 2) gives "11|2", which
        // plain concatenation would have merged into "112".
        string key = copyId + "|" + order;
        if (m_cache_dict_order_enemy.ContainsKey(key))
        {
            return m_cache_dict_order_enemy[key];
        }

        List<Model> list = new List<Model>();
        foreach (Model model in Dict.Values)
        {
            if (model.copy_id == copyId && model.order == order)
            {
                list.Add(model);
            }
        }
        // Empty results are cached too, so a pair with no rows is not rescanned.
        m_cache_dict_order_enemy.Add(key, list);
        return list;
    }

    [Serializable]
    public class Model
    {
        public int copy_order_id;
        public int copy_id;
        public int order;
        public int trigger_id;
        public string trigger_collection_id;
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
