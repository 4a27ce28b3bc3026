/*
 * Holds the talisman skin table in memory, keyed by id, with five score ranges and five part
 * resource ids per row. Load builds the full file path and hands DoParse to a DictFileReader.
 * DoParse fills a fresh dictionary from the rows and then reports the file name through the
 * callback that Load stored. Until DoParse has run, Dict is null, and GetModel logs an error and
 * returns null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 武将模型法宝皮肤</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTalismanSkinLib
{
	/// <summary>
	/// Null until DoParse runs; each parse replaces it with a new dictionary.
	/// </summary>
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id;
        public int score_range1;
        public int score_range2;
        public int score_range3;
        public int score_range4;
        public int score_range5;
        public string part_unit_res_id1;
        public string part_unit_res_id2;
        public string part_unit_res_id3;
        public string part_unit_res_id4;
        public string part_unit_res_id5;

        /// <summary>
        /// Shallow copy; every field is an int or a string, so the copy shares nothing that can be
        /// changed in place.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
    
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	/// <summary>
	/// Returns null in two cases: before loading, with an error log, and for an unknown id, with no
	/// log.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTalismanSkinLib m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// Stored before the reader is created because DoParse reads this field once it has
		// consumed the rows.
		m_loadFinishedCallBack = callBack;

		string fileName = path;
		// Adds the separator only when it is missing, so "Data" and "Data/" both give
		// "Data/talisman_skin_lib.txt".
		if(fileName.EndsWith("/") == false)
		{
			fileName += "/";
		}
		fileName += GetFileName();
		
		DictFileReader dictFileReader = new DictFileReader(fileName, DoParse);
	}

	
	public string GetFileName()
	{
		return "talisman_skin_lib.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends the table. Every other row must have at least 11 tokens, or
			// the indexing below throws.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(token[0]);
			model.score_range1 = DictTypeConvert.ParseInt(token[1]);
			model.score_range2 = DictTypeConvert.ParseInt(token[2]);
			model.score_range3 = DictTypeConvert.ParseInt(token[3]);
			model.score_range4 = DictTypeConvert.ParseInt(token[4]);
			model.score_range5 = DictTypeConvert.ParseInt(token[5]);
			model.part_unit_res_id1 = DictTypeConvert.ParseString(token[6]);
			model.part_unit_res_id2 = DictTypeConvert.ParseString(token[7]);
			model.part_unit_res_id3 = DictTypeConvert.ParseString(token[8]);
			model.part_unit_res_id4 = DictTypeConvert.ParseString(token[9]);
			model.part_unit_res_id5 = DictTypeConvert.ParseString(token[10]);

			// On a repeated id the first row is kept, and the later one is logged and dropped.
			if(m_dict.ContainsKey(model.id) == false)
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictTalismanSkinLib Parse:Same Key = " + model.id);
			}
		}

		// The callback receives only the file name, not the full path built in Load.
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
