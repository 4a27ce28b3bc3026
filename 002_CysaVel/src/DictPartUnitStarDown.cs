/*
 * Loads the star downgrade table, which maps a row id to a star id and a ruby cost, through the
 * shared Load, DictFileReader and DoParse sequence. DoParse fills m_dict and then reports the file
 * name through the stored callback. GetModel returns null if parsing has not run or the id is
 * absent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitStarDown
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictPartUnitStarDown ()
	{
	}

	public Dictionary<int, Model> Dict {
		get {
			return m_dict;
		}
	}

	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictPartUnitStarDown m_dict Is Null");
			return null;
		}
		
		if (m_dict.ContainsKey (id)) {
			return m_dict [id];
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
		
		// m_dict stays null until the reader calls DoParse.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_star_down.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends parsing. Rows need three columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.id = DictTypeConvert.ParseInt (row [0]);
			add.starId = DictTypeConvert.ParseInt (row [1]);
			add.costRuby = DictTypeConvert.ParseInt (row [2]);

			// A duplicate id keeps the first row and logs the others.
			if (!m_dict.ContainsKey (add.id)) {
				m_dict.Add (add.id, add);
			} else {
				Debug.LogError ("DictPartUnitStarDown Parse:Same Key = " + add.id);
			}
		}
		
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack (GetFileName ());
		}
	}

	[Serializable]
	public class Model
	{ 
		public int id;
		public int starId;
		public int costRuby;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
}
