/*
 * Loads the AI function table from ai_function.txt into a dictionary keyed by ai_fun_id and serves
 * lookups on it. Load builds the path and passes DoParse to a DictFileReader. DoParse fills the
 * dictionary and then reports the file name through the stored callback. Before parsing, Dict is
 * null and GetModel logs an error and returns null; an unknown id also returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

////////////////////////////////////////
//
//  该类根据策划的需求，程序生成的
//
////////////////////////////////////////

public class DictAiFunction
{
    [System.Serializable]
    public class Model
    {
        public int ai_fun_id;
        public string ai_fun_type;
        public List<string> ai_fun_args;

        public Model() { }

        /// <summary>
        /// Shallow copy: the clone shares the same ai_fun_args list with the original, so editing
        /// one list changes both.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }

    }

    private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;

    public Dictionary<int, Model> Dict 
	{
		get
		{
			return m_dict;
		}
	}

    public Model GetModel(int ai_fun_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictAiFunction m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(ai_fun_id))
        {
            return m_dict[ai_fun_id];
        }
        return null;
    }
	
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;

		string fn = path;
		if (!fn.EndsWith("/"))
			fn += "/";
		fn += GetFileName();

        DictFileReader fileReader = new DictFileReader(fn, DoParse);
	}
	
	public string GetFileName()
	{
		return "ai_function.txt";
	}
	
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        string[] row;
        // Each row supplies three columns: id, type and argument list. Reading stops at the first
        // null or empty row.
        while (((row = fileReader.ReadRow()) != null) && (row.Length != 0))
        {
            Model model = new Model();
            model.ai_fun_id = DictTypeConvert.ParseInt(row[0]);
            model.ai_fun_type = DictTypeConvert.ParseString(row[1]);
            model.ai_fun_args = DictTypeConvert.ParseArrayString(row[2]);
            // The first row with an id is kept; later rows with the same id are logged and
            // dropped.
            if (!m_dict.ContainsKey(model.ai_fun_id))
            {
                m_dict.Add(model.ai_fun_id, model);
            }
            else
            {
                Debug.LogError("DictAiFunction Parse:Same Key = " + model.ai_fun_id);
            }
        }

		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(GetFileName());
    }
}
