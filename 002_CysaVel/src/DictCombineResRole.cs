/*
 * Loads combine_res_role.txt into rows keyed by prefab name. Each row lists a layer and resource
 * paths for a role, plus the grp_type and create_ragdoll ints. Load passes DoParse to a
 * DictFileReader, and DoParse fills the string-keyed dictionary and reports the file name through
 * the stored callback. GetModel looks up a row by prefab name. It returns null when the table is
 * not loaded or has no such prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictCombineResRole
{
	[Serializable]
	public class Model
	{
    public string prefab;//	string
    public int grp_type;//	int
    public string layer;//	string
    public string path_model;//	string
    public string path_anim;//	string
    public string path_main_tex;//	string
    public string path_mask_tex;//	string
    public string path_mat_template;//	string
    public string path_splash_anim;//	string
    public int create_ragdoll;//	int
    public string uiAni_Clip_Path;//	string

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	/// <summary>
	/// Keyed by the prefab string from column 0, which the default string comparer matches
	/// case-sensitively.
	/// </summary>
	private Dictionary<string, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictCombineResRole()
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
    /// A null prefab makes ContainsKey throw ArgumentNullException rather than return null.
    /// </summary>
    public Model GetModel(string prefab)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictCombineResRole m_dict Is Null");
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
		// Each call re-reads the file, and its DoParse replaces the whole dictionary.
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "combine_res_role.txt";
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
			
            // Each row has eleven columns, 0 to 10, in field order. Columns 1 and 9 are parsed as
            // ints, and all the others go through ParseString.
            Model model = new Model();
            model.prefab = DictTypeConvert.ParseString(rowValus[0]);
            model.grp_type = DictTypeConvert.ParseInt(rowValus[1]);
            model.layer = DictTypeConvert.ParseString(rowValus[2]);
            model.path_model = DictTypeConvert.ParseString(rowValus[3]);
            model.path_anim = DictTypeConvert.ParseString(rowValus[4]);
            model.path_main_tex = DictTypeConvert.ParseString(rowValus[5]);
            model.path_mask_tex = DictTypeConvert.ParseString(rowValus[6]);
            model.path_mat_template = DictTypeConvert.ParseString(rowValus[7]);
            model.path_splash_anim = DictTypeConvert.ParseString(rowValus[8]);
            model.create_ragdoll = DictTypeConvert.ParseInt(rowValus[9]);
            model.uiAni_Clip_Path = DictTypeConvert.ParseString(rowValus[10]);

            // Prefab names must be unique; a repeat is logged and its row dropped.
            if (!m_dict.ContainsKey(model.prefab))
            {
                m_dict.Add(model.prefab, model);
            }
            else
            {
                Debug.LogError("DictCombineResRole Parse:Same Key = " + model.prefab);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
