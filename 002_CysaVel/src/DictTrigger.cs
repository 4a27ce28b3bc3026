/*
 * Loads trigger.txt into Model rows keyed by trigger_id, each with a type string, a list of value
 * strings and a description, and serves them by that id. Load forms the path and gives DoParse to
 * a DictFileReader. DoParse fills m_dict and then passes the file name to the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictTrigger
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
    /// Null means either not parsed yet, which is logged, or no row with this trigger_id.
    /// </summary>
    public Model GetModel(int trigger_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTrigger m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(trigger_id))
        {
            return m_dict[trigger_id];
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
        return "trigger.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // Ends at a null or empty row, and each other row must have at least four columns.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.trigger_id = DictTypeConvert.ParseInt(rowData[0]);
            model.trigger_type = DictTypeConvert.ParseString(rowData[1]);
            model.trigger_val = DictTypeConvert.ParseArrayString(rowData[2]);
            model.desc = DictTypeConvert.ParseString(rowData[3]);
            // The key is trigger_id, and on a clash the first row stays while later ones are
            // logged.
            if (!m_dict.ContainsKey(model.trigger_id)) m_dict.Add(model.trigger_id, model);
            else Debug.LogError("DictTrigger Parse:Same Key = " + model.trigger_id);
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
		[Serializable]
    public class Model
    {
        public int trigger_id;
			
        public string trigger_type;
			
        public List<string> trigger_val;
			
        public string desc;
			
        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same trigger_val list, and adding to
        /// it through either object changes both.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
