/*
 * Reads champions_config.txt into a dictionary of rows, each pairing an id with a name. Load joins
 * the folder and file name and passes DoParse to a DictFileReader. DoParse fills the dictionary
 * and then calls the stored callback with the file name. Lookups return null until that has
 * happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChampionsConfig
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public string nameValue;//	string

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChampionsConfig()
	{
	}

    /// <summary>
    /// Returns the live dictionary, not a copy, so changes made by callers affect every later
    /// lookup. It is null before parsing.
    /// </summary>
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
			Debug.LogError("DictChampionsConfig m_dict Is Null");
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
		string filePath = path;
		// A slash is added only when the path lacks one, so "Dict" and "Dict/" give the same file
		// path.
		if (!filePath.EndsWith("/"))
		{
			filePath += "/";
		}
		filePath += GetFileName();
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "champions_config.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] rowValus = fileReader.ReadRow();
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            // Each row needs at least two values; column 1 goes through ParseString.
            model.nameValue = DictTypeConvert.ParseString(rowValus[1]);

            // Duplicate ids keep the first row; later rows are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChampionsConfig Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
