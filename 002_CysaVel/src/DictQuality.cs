/*
 * Loads the quality.txt table into a dictionary keyed by id and answers lookups from it. Load
 * stores the finish callback, builds the path and hands DoParse to a DictFileReader. DoParse fills
 * m_dict row by row and then calls the stored callback with the table's file name. Until DoParse
 * has run, m_dict is null, so Dict returns null and GetModel logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictQuality
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictQuality()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictQuality m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

	/// <param name="callBack">Call back.</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fileName = path;
		// A missing separator is added, so "Data" and "Data/" both become "Data/quality.txt".
		if(!fileName.EndsWith("/"))
		{
			fileName += "/";
		}
		fileName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fileName,DoParse);
	}
	
	public string GetFileName()
	{
		return "quality.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.color = DictTypeConvert.ParseString(cols[1]);
			model.colorString = DictTypeConvert.ParseString(cols[2]);
            // When an id repeats, the first row is kept and each later one is only logged.
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictQuality Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public string color;//颜色
		public string colorString;//颜色

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
