/*
 * Loads resource path records for part units, keyed by resId. Each record holds prefab, model,
 * texture, material template and weapon effect strings. Load passes DoParse to a DictFileReader,
 * and DoParse fills m_dict and then fires the load-finished callback with the file name. GetModel
 * returns null before parsing or for an unknown resId.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitRes
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictPartUnitRes ()
	{
	}

	public Dictionary<int, Model> Dict {
		get {
			return m_dict;
		}
	}

	public Model GetModel (int resId)
	{
		if (m_dict == null) {
			Debug.LogError ("DictPartUnitRes m_dict Is Null");
			return null;
		}
		
		if (m_dict.ContainsKey (resId)) {
			return m_dict [resId];
		}
		
		return null;
	}
	
	public void Load (string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		
		if (!path.EndsWith ("/")) {
			path += "/";
		}
		
		path += GetFileName ();
		
		// The reader is not kept. m_dict is set only when it calls DoParse.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_res.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row stops parsing. Each row must have seven columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.resId = DictTypeConvert.ParseInt (row [0]);
			add.prefab = DictTypeConvert.ParseString (row [1]);
			add.path_model = DictTypeConvert.ParseString (row [2]);
			add.path_main_tex = DictTypeConvert.ParseString (row [3]);
			add.path_mask_tex = DictTypeConvert.ParseString (row [4]);
			add.path_mat_template = DictTypeConvert.ParseString (row [5]);
			add.weapon_effect = DictTypeConvert.ParseString (row [6]);

			// The key is resId, not a separate id column. If a resId repeats, the first row is
			// kept and later ones are logged.
			if (!m_dict.ContainsKey (add.resId)) {
				m_dict.Add (add.resId, add);
			} else {
				Debug.LogError ("DictPartUnitRes Parse:Same Key = " + add.resId);
			}
		}
		
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName ());
		}
	}

	[Serializable]
	public class Model
	{ 
		public int resId;
		public string prefab;
		public string path_model;
		public string path_main_tex;
		public string path_mask_tex;
		public string path_mat_template;
		public string weapon_effect;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
}
