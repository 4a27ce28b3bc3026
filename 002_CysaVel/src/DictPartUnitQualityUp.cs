/*
 * Loads a table of quality upgrade rows, each holding a group, part and quality with level
 * requirements, through the same Load, DictFileReader and DoParse path as the other tables. Rows
 * are stored by id. Two derived lookups scan Dict and cache their results in string-keyed
 * dictionaries. GetModel(group, part, quality) finds one row for an exact match. GetMaxQuality
 * finds the highest quality id listed for a group and part. Both caches are created lazily and
 * need DoParse to have filled m_dict before their first miss.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitQualityUp
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	private Dictionary<string, Model> m_qualityUpGroupId_partId_qualityId_dict;
	
	private Dictionary<string, int> m_max_quality_dict;

	public DictPartUnitQualityUp ()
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
			Debug.LogError ("DictPartUnitQualityUp m_dict Is Null");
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
		
		// Parsing happens only when the reader calls DoParse. Until then Dict is null.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_quality_up.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends parsing. Each data row must have at least six columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.id = DictTypeConvert.ParseInt (row [0]);
			add.qualityUpGroupId = DictTypeConvert.ParseInt (row [1]);
			add.partId = DictTypeConvert.ParseInt (row [2]);
			add.qualityId = DictTypeConvert.ParseInt (row [3]);
			add.partUnitLevelNeed = DictTypeConvert.ParseInt (row [4]);
			add.playerLevelNeed = DictTypeConvert.ParseInt (row [5]);

			// When an id repeats, the first row is kept and the others are logged and skipped.
			if (!m_dict.ContainsKey (add.id)) {
				m_dict.Add (add.id, add);
			} else {
				Debug.LogError ("DictPartUnitQualityUp Parse:Same Key = " + add.id);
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
		public int qualityUpGroupId;
		public int partId;
		public int qualityId;
		public int partUnitLevelNeed;
		public int playerLevelNeed;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
	
	// 转 表
	
	/// <summary>
	/// 根据部件Id和品质Id获取model
	/// </summary>
	/// <returns>The model.</returns>
	public Model GetModel (int qualityUpGroupId, int partId, int qualityId)
	{
		if (m_qualityUpGroupId_partId_qualityId_dict == null) {
			m_qualityUpGroupId_partId_qualityId_dict = new Dictionary<string, Model> ();
		}

		string key = GetKey_QualityUpGroupId_PartId_QualityId (qualityUpGroupId, partId, qualityId);
		
		// Misses are cached as null, so a missing combination is scanned only once.
		if (m_qualityUpGroupId_partId_qualityId_dict.ContainsKey (key)) {
			return m_qualityUpGroupId_partId_qualityId_dict [key];
		}

		Model model = null;

		// The scan stops at the first matching row in dictionary enumeration order.
		foreach (Model tempModel in Dict.Values) {
			if (tempModel.qualityUpGroupId == qualityUpGroupId &&
				tempModel.partId == partId &&
			    tempModel.qualityId == qualityId) {
				model = tempModel;
				break;
			}
		}
		
		m_qualityUpGroupId_partId_qualityId_dict.Add (key, model);
		
		return model;
	}
	
	private string GetKey_QualityUpGroupId_PartId_QualityId (int qualityUpGroupId, int partId, int qualityId)
	{
		// For example, group 2, part 7 and quality 4 give
		// "qualityUpGroupId=2&partId=7&qualityId=4".
		return "qualityUpGroupId=" + qualityUpGroupId + "&partId=" + partId + "&qualityId=" + qualityId;
	}
	
	public int GetMaxQuality(int qualityUpGroupId, int partId)
	{
		if (m_max_quality_dict == null) {
			m_max_quality_dict = new Dictionary<string, int> ();
		}

		string key = GetKey_QualityUpGroupId_PartId (qualityUpGroupId, partId);
		
		if (m_max_quality_dict.ContainsKey (key)) {
			return m_max_quality_dict [key];
		}

		// The maximum starts at 0, so 0 comes back when no row matches or when every matching
		// qualityId is 0 or below. For example, matching rows with qualityId 1, 3 and 2 give 3.
		int maxQuality = 0;
		
		foreach (Model tempModel in Dict.Values) {
			if (tempModel.qualityUpGroupId == qualityUpGroupId &&
				tempModel.partId == partId &&
				tempModel.qualityId > maxQuality) {
				maxQuality = tempModel.qualityId;
			}
		}
		
		// The result is cached per group and part, including 0, so later calls do not rescan Dict.
		m_max_quality_dict.Add (key, maxQuality);
		
		return maxQuality;
	}
	
	private string GetKey_QualityUpGroupId_PartId (int qualityUpGroupId, int partId)
	{
		return "qualityUpGroupId=" + qualityUpGroupId + "&partId=" + partId;
	}
}
