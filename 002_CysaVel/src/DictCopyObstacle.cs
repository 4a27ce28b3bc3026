/*
 * Loads copy_obstacle.txt into Models keyed by copy_obstacle_id, using the same flow as the other
 * tables: Load builds the path and passes DoParse to a DictFileReader, and DoParse fills m_dict
 * and then calls back with the file name. GetList_enemy adds a per-copy lookup that filters on
 * copyID and caches its result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCopyObstacle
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

    public DictCopyObstacle() { }

    /// <summary>
    /// Returns null when the table is not parsed yet (and logs an error) or when the id is absent.
    /// </summary>
    public Model GetModel(int copy_obstacle_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCopyObstacle m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(copy_obstacle_id))
        {
            return m_dict[copy_obstacle_id];
        }
        return null;
    }

    /// <summary>
    /// Appends a slash only if missing, then the file name, giving for example
    /// "Cfg/copy_obstacle.txt".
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
        return "copy_obstacle.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Any non-terminating row must have at least 7 fields (indexes 0 to 6).
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.copy_obstacle_id = DictTypeConvert.ParseInt(data[0]);
            model.obstacle_id = DictTypeConvert.ParseInt(data[1]);
            model.copyID = DictTypeConvert.ParseInt(data[2]);
            model.position_id = DictTypeConvert.ParseInt(data[3]);
            model.obstacle_type = DictTypeConvert.ParseInt(data[4]);
            model.init_state = DictTypeConvert.ParseString(data[5]);
            model.trigger_arge = DictTypeConvert.ParseArrayString(data[6]);
            // Keeps the first row for a repeated copy_obstacle_id and logs later ones.
            if (!m_dict.ContainsKey(model.copy_obstacle_id))
            {
                m_dict.Add(model.copy_obstacle_id, model);
            }
            else
            {
                Debug.LogError("DictCopyObstacle Parse:Same Key = " + model.copy_obstacle_id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }


    /// <summary>
    /// Maps copyID to its obstacle rows. It is filled on demand and kept for the life of this
    /// object.
    /// </summary>
    Dictionary<int, List<Model>> m_cache_dict_enemy;
    /// <summary>
    /// The first request for a copyId scans every row, then caches the list even when it is empty,
    /// so later calls return the same list instance without rescanning. Dict must be parsed before
    /// the first call, or the scan has no dictionary to iterate.
    /// </summary>
    public List<Model> GetList_enemy(int copyId)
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
            if (model.copyID == copyId)
            {
                list.Add(model);
            }
        }
        m_cache_dict_enemy.Add(copyId, list);
        return list;
    }

    [Serializable]
    public class Model
    {
        public int copy_obstacle_id;
        public int obstacle_id;
        public int copyID;
        public int position_id;
        public int obstacle_type;
        public string init_state;
        public List<string> trigger_arge;
        /// <summary>
        /// Shallow copy: trigger_arge is shared with the original.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
