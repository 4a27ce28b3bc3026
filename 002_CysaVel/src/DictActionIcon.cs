/*
 * Loads the action icon table from action_icon.txt into a dictionary keyed by action id and serves
 * lookups on it. Load builds the file path and hands DoParse to a DictFileReader as its callback.
 * DoParse fills the dictionary and then reports the file name through the stored callback. Until
 * parsing has run, Dict is null and GetModel logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

////////////////////////////////////////
//
//  该类根据策划的需求，程序生成的
//
////////////////////////////////////////

public class DictActionIcon
{
    [System.Serializable]
    public class Model
    {
        public int id;  //动作id
        public string resName;  //资源名称
        
        public Model() { }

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

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictActionIcon m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
	
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;

		string fn = path;
		// Adds a separator only when missing: Data becomes Data/action_icon.txt, while Data/ is
		// used as given.
		if (!fn.EndsWith("/"))
			fn += "/";
		fn += GetFileName();

        DictFileReader fileReader = new DictFileReader(fn, DoParse);
	}
	
	public string GetFileName()
	{
		return "action_icon.txt";
	}
	
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        string[] row;
        // Stops at the first null or empty row; the first row with a given id is kept, and later
        // duplicates are logged and skipped.
        while (((row = fileReader.ReadRow()) != null) && (row.Length != 0))
        {
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(row[0]);
            model.resName = DictTypeConvert.ParseString(row[1]);
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictActionIcon Parse:Same Key = " + model.id);
            }
        }

		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(GetFileName());
    }
}
