/*
 * Loads country_operation_template.txt into Models keyed by id, each holding three text columns
 * read through ParseTextString. Load builds the path and hands DoParse to a DictFileReader.
 * DoParse fills m_dict and then reports the file name through the callback stored by Load.
 * GetModel and Dict give access once parsing has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCountryOperationTemplate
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

    public DictCountryOperationTemplate() { }

    /// <summary>
    /// Null means the table has not been parsed (an error is logged) or the id is not present.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryOperationTemplate m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    /// <summary>
    /// A missing trailing slash is added, so "Cfg" becomes "Cfg/country_operation_template.txt".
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
        return "country_operation_template.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Non-terminating rows need at least 4 fields (indexes 0 to 3).
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(data[0]);
            model.operationName = DictTypeConvert.ParseTextString(data[1], null);
            model.titleWords = DictTypeConvert.ParseTextString(data[2], null);
            model.stringFormat = DictTypeConvert.ParseTextString(data[3], null);
            // When an id repeats, the first row is kept and the later one is logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictCountryOperationTemplate Parse:Same Key = " + model.id);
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
        public string operationName;
        public string titleWords;
        public string stringFormat;
        /// <summary>
        /// Shallow copy; since every field is an int or a string, the clone shares no data that can
        /// be changed in place.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
