/*
 * Loads combine_res_scene.txt into rows keyed by scene_name, each with a layer and a src_path.
 * Load builds the path and passes DoParse to a DictFileReader. DoParse fills the dictionary and
 * then calls the stored callback with the file name. Until then m_dict is null, and GetModel logs
 * an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictCombineResScene
{
	[Serializable]
	public class Model
	{
    public string scene_name;//	string
    public string layer;//	string
    public string src_path;//	string

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<string, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictCombineResScene()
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
    /// Returns null for an unknown scene name. A null name makes ContainsKey throw.
    /// </summary>
    public Model GetModel(string scene_name)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictCombineResScene m_dict Is Null");
			return null;
		}

		if (m_dict.ContainsKey(scene_name))
		{
			return m_dict[scene_name];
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
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "combine_res_scene.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<string, Model>();
		while (true)
		{
			// Reading stops at a null or empty row. Each row must supply at least three values.
			string[] rowValus = fileReader.ReadRow();
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            Model model = new Model();
            model.scene_name = DictTypeConvert.ParseString(rowValus[0]);
            model.layer = DictTypeConvert.ParseString(rowValus[1]);
            model.src_path = DictTypeConvert.ParseString(rowValus[2]);

            // A duplicate scene_name keeps the first row and logs the later one.
            if (!m_dict.ContainsKey(model.scene_name))
            {
                m_dict.Add(model.scene_name, model);
            }
            else
            {
                Debug.LogError("DictCombineResScene Parse:Same Key = " + model.scene_name);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
