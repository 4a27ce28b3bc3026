/*
 * Loads copy_target.txt into a dictionary mapping an id to a description string. Load builds the
 * path and passes DoParse to a DictFileReader, and DoParse fills the table and then calls back
 * with the file name. GetModel and Dict read it, returning or holding null until parsing has
 * happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCopyTarget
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

    public DictCopyTarget() { }

    /// <summary>
    /// Returns null when the table is unparsed, which also logs an error, or when the id has no
    /// row.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCopyTarget m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    /// <summary>
    /// Adds "/" only if path lacks it, then appends copy_target.txt.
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
        return "copy_target.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Each row before the null or empty terminator needs at least 2 fields.
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(data[0]);
            model.desc = DictTypeConvert.ParseTextString(data[1], null);
            // The first row wins for a repeated id, and later rows are logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictCopyTarget Parse:Same Key = " + model.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    [Serializable]
    public class Model
    {
        public int id;
        public string desc;
        /// <summary>
        /// With only an int and a string, this shallow copy already shares nothing that can be
        /// changed in place.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
