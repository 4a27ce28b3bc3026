/*
 * Loads tongxuan icons from tongxuan_icon.txt into a dictionary keyed by id, and offers lookup by
 * tongxuanId and levelSection. Load builds the path and passes DoParse to a DictFileReader.
 * DoParse fills m_dict and calls back with the file name. On first use, the pair lookup builds a
 * string-keyed index over all of Dict, so the table must be loaded before that call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTongxuanIcon
{
    /// <summary>
    /// 通玄Icon
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int tongxuanId;           //  通玄ID                
		public int levelSection;         //  等级期数                
		public string icon;               //  图标                

		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTongxuanIcon()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictTongxuanIcon m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		else
		{
			return null;
		}
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string wholeFile = path;
		if (!wholeFile.EndsWith("/"))
		{
			wholeFile = wholeFile + "/";
		}
		wholeFile = wholeFile + GetFileName();

        DictFileReader fileReader = new DictFileReader(wholeFile, DoParse);
	}
	
	public string GetFileName()
	{
		return "tongxuan_icon.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.tongxuanId = DictTypeConvert.ParseInt(fields[1]);
			model.levelSection = DictTypeConvert.ParseInt(fields[2]);
			model.icon = DictTypeConvert.ParseString(fields[3]);
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTongxuanIcon Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

	/// <summary>
	/// Index from GetKey strings to models. InitCache builds it once, and it is not rebuilt after a
	/// later parse.
	/// </summary>
	Dictionary<string, Model> m_model_dict;
	public Model GetModel(int tongxuanId, int levelSection)
	{
		if (m_model_dict == null)
		{
			InitCache();
		}

		string key = GetKey(tongxuanId, levelSection);

		// Pairs without a row return null, and these misses are not stored.
		if (m_model_dict.ContainsKey(key))
		{
			return m_model_dict[key];
		}

		return null;
	}

	private void InitCache()
	{
		m_model_dict = new Dictionary<string, Model>();
		foreach (Model item in Dict.Values)
		{
			string key = GetKey(item.tongxuanId, item.levelSection);
			// When two rows share a pair, the later one in Dict's enumeration order replaces the
			// earlier, so the last one wins.
			if (!m_model_dict.ContainsKey(key))
			{
				m_model_dict.Add(key, item);
			}
			else
			{
				m_model_dict[key] = item;
			}
		}
	}

	private string GetKey(int tongxuanId, int levelSection)
	{
		// Example: tongxuanId 4 and levelSection 2 give "tongxuanId=4&levelSection=2".
		return "tongxuanId=" + tongxuanId.ToString() + "&levelSection=" + levelSection.ToString();
	}
}
