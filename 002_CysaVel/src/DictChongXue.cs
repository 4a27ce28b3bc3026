/*
 * Loads chong_xue.txt into rows keyed by id, each with a name, a hero quality limit and two
 * conversion figures. Load stores the callback and hands DoParse to a DictFileReader. DoParse
 * replaces the dictionary and then reports the file name. GetModel logs an error and returns null
 * if it is called before parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChongXue
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public string name;//	string
    public int heroQualityLimit;//	int
    public double oneRubyToExp;//	float
    public int oneExpNeedGold;//	int

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChongXue()
	{
	}

    public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

    /// <summary>
    /// An id missing from a loaded table returns null with no log, so callers must check the
    /// result.
    /// </summary>
    public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictChongXue m_dict Is Null");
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
		if (!filePath.EndsWith("/"))
		{
			filePath += "/";
		}
		filePath += GetFileName();
		// The reader object is not kept here; DoParse receives it as its argument.
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "chong_xue.txt";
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
			
            // Columns are read by fixed position, 0 to 4, so each row needs at least five values.
            // Column 3 becomes a double.
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            model.name = DictTypeConvert.ParseTextString(rowValus[1]);
            model.heroQualityLimit = DictTypeConvert.ParseInt(rowValus[2]);
            model.oneRubyToExp = DictTypeConvert.ParseDouble(rowValus[3]);
            model.oneExpNeedGold = DictTypeConvert.ParseInt(rowValus[4]);

            // The first row for a given id is kept; later ones are logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChongXue Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
