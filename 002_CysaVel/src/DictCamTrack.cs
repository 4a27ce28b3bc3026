/*
 * Loads cam_track.txt into a dictionary keyed by id. Each row holds res_name, isFollow, distance,
 * heightExcursion and boneType. Load composes the path and gives DoParse to a DictFileReader.
 * DoParse fills a new m_dict and then calls the stored callback with the file name. GetModel
 * returns null before loading and for unknown ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 镜头配置  
/// </summary>
public class DictCamTrack
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictCamTrack()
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
            Debug.LogError("DictCamTrack m_dict Is Null");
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
        return "cam_track.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            // Rows are read until a null or empty one; each needs six fields.
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.res_name = DictTypeConvert.ParseString(fields[1]);
            // isFollow is stored as the parsed int, not converted to a bool.
            model.isFollow = DictTypeConvert.ParseInt(fields[2]);
            model.distance = DictTypeConvert.ParseDouble(fields[3]);
            model.heightExcursion = DictTypeConvert.ParseDouble(fields[4]);
            model.boneType = DictTypeConvert.ParseInt(fields[5]);
            // A repeated id keeps the first row and logs the repeat.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictCamTrack Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public string res_name;
        public int isFollow;
        public double distance;
        public double heightExcursion;
        public int boneType;

        /// <summary>
        /// Every field is a value or a string, so the copy can be changed without touching the
        /// original.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
