/*
 * Loads the normal star property factors, giving a base factor and a growth factor for each star
 * id. Load passes DoParse to a DictFileReader. DoParse fills m_dict and then fires the
 * load-finished callback. GetModel returns null before parsing or for an unknown star id.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitStarPropNormal
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictPartUnitStarPropNormal ()
	{
	}

	public Dictionary<int, Model> Dict {
		get {
			return m_dict;
		}
	}

	/// <summary>
	/// The dictionary key is the star id itself, so the argument is a star id, not a separate row
	/// id.
	/// </summary>
	public Model GetModel (int starId)
	{
		if (m_dict == null) {
			Debug.LogError ("DictPartUnitStarPropNormal m_dict Is Null");
			return null;
		}
		
		if (m_dict.ContainsKey (starId)) {
			return m_dict [starId];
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
		
		// Parsing happens only when the reader calls DoParse.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_star_prop_normal.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends the loop. Each row must have three columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.starId = DictTypeConvert.ParseInt (row [0]);
			add.basePropFactor = DictTypeConvert.ParseDouble (row [1]);
			add.growPropFactor = DictTypeConvert.ParseDouble (row [2]);

			// If a star id repeats, the first row is kept and the later ones are logged and
			// dropped.
			if (!m_dict.ContainsKey (add.starId)) {
				m_dict.Add (add.starId, add);
			} else {
				Debug.LogError ("DictPartUnitStarPropNormal Parse:Same Key = " + add.starId);
			}
		}
		
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName ());
		}
	}

	[Serializable]
	public class Model
	{ 
		public int starId;
		public double basePropFactor;
		public double growPropFactor;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
}
