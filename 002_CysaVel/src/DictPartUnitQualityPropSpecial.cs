/*
 * Loads a per-row table of special quality property values and offers two lookups: by row id, and
 * by a part id and quality id pair. Load builds the file path and hands DoParse to a
 * DictFileReader. When the reader calls DoParse, it fills m_dict from the rows and then reports
 * the file name through the stored callback. The pair lookup scans Dict once for each new pair and
 * keeps the result in m_partId_qualityId_dict. Lookups only see data after DoParse has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitQualityPropSpecial
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	private Dictionary<string, Model> m_partId_qualityId_dict;

	public DictPartUnitQualityPropSpecial ()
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
			Debug.LogError ("DictPartUnitQualityPropSpecial m_dict Is Null");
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
		
		// The reader is not kept. m_dict stays null until the reader calls DoParse, and
		// GetModel(id) logs an error until then.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_quality_prop_special.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends parsing. Each data row is read from column 0 to 5, so it
			// must have at least six fields.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.id = DictTypeConvert.ParseInt (row [0]);
			add.partId = DictTypeConvert.ParseInt (row [1]);
			add.qualityId = DictTypeConvert.ParseInt (row [2]);
			add.propAddtion = DictTypeConvert.ParseDouble (row [3]);
			add.extraAttack = DictTypeConvert.ParseDouble (row [4]);
			add.extraHp = DictTypeConvert.ParseDouble (row [5]);

			// If two rows share an id, the first one is kept and each later one is logged and
			// dropped.
			if (!m_dict.ContainsKey (add.id)) {
				m_dict.Add (add.id, add);
			} else {
				Debug.LogError ("DictPartUnitQualityPropSpecial Parse:Same Key = " + add.id);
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
		public int partId;
		public int qualityId;
		public double propAddtion;
		public double extraAttack;
		public double extraHp;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
	
	/// <summary>
	/// 根据部件Id和品质Id获取model
	/// </summary>
	/// <returns>The model.</returns>
	public Model GetModel (int partId, int qualityId)
	{
		if (m_partId_qualityId_dict == null) {
			m_partId_qualityId_dict = new Dictionary<string, Model> ();
		}

		string key = GetKey_PartId_QualityId (partId, qualityId);
		
		// A pair that matched nothing is cached as null, so asking again returns null without
		// another scan.
		if (m_partId_qualityId_dict.ContainsKey (key)) {
			return m_partId_qualityId_dict [key];
		}

		Model model = null;
		
		// Dict is null before parsing, so a foreach here would throw. If several rows share the
		// pair, the first one in dictionary enumeration order wins.
		foreach (Model tempModel in Dict.Values) {
			if (tempModel.partId == partId &&
			    tempModel.qualityId == qualityId) {
				model = tempModel;
				break;
			}
		}

		m_partId_qualityId_dict.Add (key, model);
		
		return model;
	}
	
	private string GetKey_PartId_QualityId (int partId, int qualityId)
	{
		// For example, partId 3 and qualityId 5 give "partId=3&qualityId=5", which is unique for
		// each pair.
		return "partId=" + partId + "&qualityId=" + qualityId;
	}
}
