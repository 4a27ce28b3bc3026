/*
 * Maps ids to names from break_through_level_type.txt. Load appends a slash to the path when
 * needed, adds the file name and passes DoParse to a DictFileReader. DoParse reads an id and a
 * name per row into a fresh m_dict and, after every row is read, calls the stored callback with
 * the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//逢魔破
public class DictBreakThroughLevelType
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughLevelType()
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
            Debug.LogError("DictBreakThroughLevelType m_dict Is Null");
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
        return "break_through_level_type.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            // Reading stops at the first null or empty row, so a table with no rows leaves m_dict
            // empty but not null, and the callback still fires.
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
			model.name = DictTypeConvert.ParseTextString(fields[1]);
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBreakThroughLevelType Parse:Same Key = " + model.id);
        }

		// The callback is optional; a null one is simply not called.
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public string name;

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
