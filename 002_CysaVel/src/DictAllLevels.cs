/*
 * Loads the level table from all_levels.txt into a dictionary keyed by level id, where each level
 * names a copyId and a list of group ids. Load builds the path and passes DoParse to a
 * DictFileReader, and DoParse reports the file name through the stored callback when it is done.
 * GetModel looks levels up by id, while GetModelByCopyId searches by copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

////////////////////////////////////////
//
//  该类根据策划的需求，程序生成的
//
////////////////////////////////////////

public class DictAllLevels
{
    [System.Serializable]
    public class Model
    {
        public int id;
        public int copyId;
        public List<int> exe_grp_id;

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
            Debug.LogError("DictAllLevels m_dict Is Null");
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
		// Appends a separator only when missing, so Data and Data/ both lead to
		// Data/all_levels.txt.
		if (!fn.EndsWith("/"))
			fn += "/";
		fn += GetFileName();

        DictFileReader fileReader = new DictFileReader(fn, DoParse);
	}
	
	public string GetFileName()
	{
		return "all_levels.txt";
	}
	
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        string[] row;
        // Reads id, copyId and a group id list per row until a null or empty row; a repeated id
        // keeps the first row and logs the rest.
        while (((row = fileReader.ReadRow()) != null) && (row.Length != 0))
        {
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(row[0]);
            model.copyId = DictTypeConvert.ParseInt(row[1]);
            model.exe_grp_id = DictTypeConvert.ParseArrayInt(row[2]);
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictAllLevels Parse:Same Key = " + model.id);
            }
        }

		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(GetFileName());
    }

    //根据copyId 查找
    public Model GetModelByCopyId(int copyId)
    {
        Model model = null;
        // Linear scan that expects Load to have finished, since it enumerates m_dict directly. It
        // returns the first match in enumeration order, or null when no level uses copyId.
        foreach (var item in m_dict)
        {
            if (item.Value.copyId == copyId)
            {
                model = item.Value;
                break;
            }
        }
        return model;
    }
}
