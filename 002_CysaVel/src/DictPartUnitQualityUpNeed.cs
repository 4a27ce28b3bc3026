/*
 * Loads the item requirements for quality upgrades, one row per class, object and amount, each
 * tied to a quality upgrade id. Rows are stored by their own id. GetListByQualityUpId groups them
 * by upgrade id. DoParse fills m_dict when the DictFileReader calls it, then fires the
 * load-finished callback. The grouped lists are built lazily from Dict on first request and cached
 * in m_qualityUpId_dict, so they need parsing to be finished first.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitQualityUpNeed
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	private Dictionary<int, List<Model>> m_qualityUpId_dict;

	public DictPartUnitQualityUpNeed ()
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
			Debug.LogError ("DictPartUnitQualityUpNeed m_dict Is Null");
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
		
		// m_dict is null until the reader calls DoParse.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_quality_up_need.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends parsing. Each row must supply five columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.id = DictTypeConvert.ParseInt (row [0]);
			add.partUnitQualityUpId = DictTypeConvert.ParseInt (row [1]);
			add.classId = DictTypeConvert.ParseInt (row [2]);
			add.objId = DictTypeConvert.ParseInt (row [3]);
			add.valNum = DictTypeConvert.ParseInt (row [4]);

			// A repeated id keeps the first row and logs the others.
			if (!m_dict.ContainsKey (add.id)) {
				m_dict.Add (add.id, add);
			} else {
				Debug.LogError ("DictPartUnitQualityUpNeed Parse:Same Key = " + add.id);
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
		public int partUnitQualityUpId;
		public int classId;
		public int objId;
		public int valNum;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			return MemberwiseClone () as Model;
		}
	}
	
	// 转表
	
	/// <summary>
	/// 根据ID获取列表数据
	/// </summary>
	public List<Model> GetListByQualityUpId (int qualityUpId)
	{
		if (m_qualityUpId_dict == null) {
			m_qualityUpId_dict = new Dictionary<int, List<Model>> ();
		}

		int key = qualityUpId;
		
		// The same cached List instance goes back to every caller. If a caller changes it, later
		// calls see the change.
		if (m_qualityUpId_dict.ContainsKey (key)) {
			return m_qualityUpId_dict [key];
		}
		
		// An id with no matching rows gets an empty list, and that empty list is also cached.
		List<Model> list = new List<Model> ();
		
		foreach (Model tempModel in Dict.Values) {
			if (tempModel.partUnitQualityUpId == qualityUpId) {
				list.Add (tempModel);
			}
		}
		
		m_qualityUpId_dict.Add (key, list);
		
		return list;
	}
}
