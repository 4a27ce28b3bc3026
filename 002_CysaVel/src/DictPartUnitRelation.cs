/*
 * Loads the hero part relation table. Each row ties a hero to a relation type, a list of part ids,
 * localized name and description text, skill ids and an attribute value. Rows are stored by id
 * after the DictFileReader calls DoParse, which then reports the file name through the stored
 * callback. GetList groups rows by hero id on demand and caches each list in m_heroId_dict. It
 * reads Dict, so it needs parsing to be finished first.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictPartUnitRelation
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	private Dictionary<int, List<Model>> m_heroId_dict;

	public DictPartUnitRelation ()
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
			Debug.LogError ("DictPartUnitRelation m_dict Is Null");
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
		
		// Parsing happens only when the reader calls DoParse.
		DictFileReader fileReader = new DictFileReader (path, DoParse);
	}
	
	public string GetFileName ()
	{
		return "part_unit_relation.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model> ();
		
		while (true) {
			string[] row = fileReader.ReadRow ();
			
			// A null or empty row ends the loop. Rows need at least ten columns.
			if (row == null || row.Length == 0) {
				break;
			}
			
			Model add = new Model ();
			add.id = DictTypeConvert.ParseInt (row [0]);
			add.heroId = DictTypeConvert.ParseInt (row [1]);
			add.relationType = DictTypeConvert.ParseInt (row [2]);
			// partUnitIds comes from one cell parsed into a List<int>.
			add.partUnitIds = DictTypeConvert.ParseArrayInt (row [3]);
			add.relationName = DictTypeConvert.ParseTextString (row [4], null);
			add.relationDesc = DictTypeConvert.ParseTextString (row [5], null);
			add.preSkillId = DictTypeConvert.ParseInt (row [6]);
			add.curSkillId = DictTypeConvert.ParseInt (row [7]);
			add.attrId = DictTypeConvert.ParseInt (row [8]);
			add.valNum = DictTypeConvert.ParseDouble (row [9]);

			// If ids repeat, the first row is kept and later ones are logged and skipped.
			if (!m_dict.ContainsKey (add.id)) {
				m_dict.Add (add.id, add);
			} else {
				Debug.LogError ("DictPartUnitRelation Parse:Same Key = " + add.id);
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
		public int heroId;
		public int relationType;
		public List<int> partUnitIds;
		public string relationName;
		public string relationDesc;
		public int preSkillId;
		public int curSkillId;
		public int attrId;
		public double valNum;

		public Model ()
		{ 
		}

		public virtual Model Clone ()
		{
			// MemberwiseClone is shallow, so a clone shares the same partUnitIds list with the
			// original.
			return MemberwiseClone () as Model;
		}
	}
	
	// 转表
	
	/// <summary>
	/// 根据heroId获取列表
	/// </summary>
	public List<Model> GetList (int heroId)
	{
		if (m_heroId_dict == null) {
			m_heroId_dict = new Dictionary<int, List<Model>> ();
		}

		int key = heroId;
		
		// Every caller with the same heroId gets the same cached list instance.
		if (m_heroId_dict.ContainsKey (key)) {
			return m_heroId_dict [key];
		}
		
		// A hero with no rows gets an empty list, and that empty list is cached too.
		List<Model> list = new List<Model> ();
		
		foreach (Model tempModel in Dict.Values) {
			if (tempModel.heroId == heroId) {
				list.Add (tempModel);
			}
		}
		
		m_heroId_dict.Add (key, list);
		
		return list;
	}
}
