/*
 * Loads tongxuan level unlock rules from tongxuan_level_unlock.txt into a dictionary keyed by id.
 * Each row gives a tongxuan level, an attribute type, and the level and xinjue level it requires.
 * Load builds the path and hands DoParse to a DictFileReader, and DoParse fills m_dict and calls
 * the callback with the file name. GetModel by tongxuanId and level uses a string-keyed index that
 * InitCache builds from Dict on first use, so the table must be parsed first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTongxuanLevelUnlock
{
    /// <summary>
    /// 通玄等级解锁
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int tongxuanId;           //  通玄ID                
		public int level;                //  通玄等级                
		public int type;                 //  属性类型                
		public int needLevel;            //  等级限制                
		public int xinjueLevel;          //  心决等级限制                

		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTongxuanLevelUnlock()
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
			Debug.LogError("DictTongxuanLevelUnlock m_dict Is Null");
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
		return "tongxuan_level_unlock.txt";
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
			model.level = DictTypeConvert.ParseInt(fields[2]);
			model.type = DictTypeConvert.ParseInt(fields[3]);
			model.needLevel = DictTypeConvert.ParseInt(fields[4]);
			model.xinjueLevel = DictTypeConvert.ParseInt(fields[5]);
		    // A repeated id keeps the first row, and later rows are logged and skipped.
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTongxuanLevelUnlock Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

	/// <summary>
	/// Built once on demand, this index keeps pointing at the models present when it was built.
	/// </summary>
	Dictionary<string, Model> m_model_dict;
	public Model GetModel(int tongxuanId, int level)
	{
		if (m_model_dict == null)
		{
			InitCache();
		}

		string key = GetKey(tongxuanId, level);
		// A pair with no row yields null each time, because misses are not cached.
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
			string key = GetKey(item.tongxuanId, item.level);
			// If several rows share tongxuanId and level, the last one enumerated overwrites the
			// others.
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

	private string GetKey(int tongxuanId,int level)
	{
		// Example: tongxuanId 7 at level 10 gives "tongxuanId=7&level=10".
		return "tongxuanId=" + tongxuanId + "&level=" + level;
	}
}
