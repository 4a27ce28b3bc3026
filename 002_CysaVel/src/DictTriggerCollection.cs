/*
 * Loads trigger_collection.txt into Model rows keyed by trigger_collection_id, each holding
 * grammer_analyze and desc strings, and serves them by that id. Load forms the path and passes
 * DoParse to a DictFileReader. DoParse builds m_dict and then calls the callback saved by Load
 * with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictTriggerCollection
{
    private Dictionary<int, Model> m_dict;

    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Returns null with a log if m_dict is unset, and null without one if the id is absent.
    /// </summary>
    public Model GetModel(int trigger_collection_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTriggerCollection m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(trigger_collection_id))
        {
            return m_dict[trigger_collection_id];
        }
        return null;
    }
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string fullName = path;
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "trigger_collection.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        // Rebuilt from scratch on each parse.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or empty row ends parsing, and rows before it need columns 0 to 2.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.trigger_collection_id = DictTypeConvert.ParseInt(rowData[0]);
            model.grammer_analyze = DictTypeConvert.ParseString(rowData[1]);
            model.desc = DictTypeConvert.ParseString(rowData[2]);
            // Keeps the first row for each trigger_collection_id and logs any repeat.
            if (!m_dict.ContainsKey(model.trigger_collection_id)) m_dict.Add(model.trigger_collection_id, model);
            else Debug.LogError("DictTriggerCollection Parse:Same Key = " + model.trigger_collection_id);
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
		[Serializable]
    public class Model
    {
        public int trigger_collection_id;
			
        public string grammer_analyze;
			
        public string desc;
			
        /// <summary>
        /// Shallow copy; the fields are an int and strings, so the copy is independent of the
        /// stored row.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
