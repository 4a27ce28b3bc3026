/*
 * Loads combine_res_stuff.txt into rows keyed by prefab, each holding a layer plus model, main
 * texture and material template paths. Load passes DoParse to a DictFileReader. DoParse replaces
 * the dictionary, fills it row by row and reports the file name through the stored callback.
 * GetModel and Dict serve the rows afterwards; both return null before loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictCombineResStuff
{
	[Serializable]
	public class Model
	{
    public string prefab;//	string
    public string layer;//	string
    public string path_model;//	string
    public string path_main_tex;//	string
    public string path_mat_template;//	string

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<string, Model> m_dict;

	/// <summary>
	/// Set by Load and read at the end of DoParse. A second Load replaces it.
	/// </summary>
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictCombineResStuff()
	{
	}

    public Dictionary<string, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

    /// <summary>
    /// A null prefab makes ContainsKey throw. An unknown prefab returns null with no log.
    /// </summary>
    public Model GetModel(string prefab)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictCombineResStuff m_dict Is Null");
			return null;
		}

		if (m_dict.ContainsKey(prefab))
		{
			return m_dict[prefab];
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
		// The file name is appended after a slash is ensured, so "Res" gives
		// "Res/combine_res_stuff.txt".
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "combine_res_stuff.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<string, Model>();
		while (true)
		{
			string[] rowValus = fileReader.ReadRow();
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            // Each row needs five values, read by position into the fields in their declared
            // order.
            Model model = new Model();
            model.prefab = DictTypeConvert.ParseString(rowValus[0]);
            model.layer = DictTypeConvert.ParseString(rowValus[1]);
            model.path_model = DictTypeConvert.ParseString(rowValus[2]);
            model.path_main_tex = DictTypeConvert.ParseString(rowValus[3]);
            model.path_mat_template = DictTypeConvert.ParseString(rowValus[4]);

            // The first row for each prefab wins, and later rows are logged.
            if (!m_dict.ContainsKey(model.prefab))
            {
                m_dict.Add(model.prefab, model);
            }
            else
            {
                Debug.LogError("DictCombineResStuff Parse:Same Key = " + model.prefab);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
