/*
 * Loads break_through_point_reward_item.txt into a dictionary keyed by id, where each row carries
 * three integers: classId, objId and num. Load remembers the callback and gives DoParse to a
 * DictFileReader for the composed path. DoParse rebuilds m_dict, then invokes the callback with
 * the file name. GetModel returns the row for an id, or null when the table has not been parsed or
 * lacks that id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class DictBreakThroughPointRewardItem
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughPointRewardItem()
    {
    }

    public Dictionary<int, Model> Dict
    {
        // Returns the live dictionary itself, so callers that add or remove entries change what
        // GetModel finds; it is null before the first parse.
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBreakThroughPointRewardItem m_dict Is Null");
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
        return "break_through_point_reward_item.txt";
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
            model.classId = DictTypeConvert.ParseInt(fields[1]);
            model.objId = DictTypeConvert.ParseInt(fields[2]);
            model.num = DictTypeConvert.ParseInt(fields[3]);
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBreakThroughPointRewardItem Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public int classId;
        public int objId;
        public int num;

        /// <summary>
        /// All fields are value types, so this copy shares no mutable state with the original.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
