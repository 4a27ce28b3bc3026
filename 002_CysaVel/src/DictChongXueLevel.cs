/*
 * Loads chong_xue_level.txt into rows keyed by id, each giving the exp needed for one level of one
 * xueId. Load passes DoParse to a DictFileReader, which fills the id dictionary and calls back
 * with the file name. GetDict groups rows by xueId into level-keyed dictionaries, built on first
 * request and then cached. GetModel(xueId, level) and GetMaxLevel both read through that cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChongXueLevel
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public int xueId;//	int
    public int level;//	int
    public int needExp;//	int

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChongXueLevel()
	{
	}

    public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

    public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictChongXueLevel m_dict Is Null");
			return null;
		}

		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string filePath = path;
		if (!filePath.EndsWith("/"))
		{
			filePath += "/";
		}
		filePath += GetFileName();
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "chong_xue_level.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] rowValus = fileReader.ReadRow();
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            model.xueId = DictTypeConvert.ParseInt(rowValus[1]);
            model.level = DictTypeConvert.ParseInt(rowValus[2]);
            model.needExp = DictTypeConvert.ParseInt(rowValus[3]);

            // The first row for an id is kept, and a repeat is logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChongXueLevel Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

    /// <summary>
    /// Built lazily, one entry per xueId. Nothing clears it, including DoParse.
    /// </summary>
    private Dictionary<int, Dictionary<int, Model>> m_xueId_level_dict;

    /// <summary>
    /// Scans all rows once for each new xueId and keys the matches by level. Two rows with the same
    /// xueId and level make Add throw an ArgumentException. An xueId with no rows caches and
    /// returns an empty dictionary, never null. Dict must be loaded first, or the foreach throws.
    /// </summary>
    public Dictionary<int, Model> GetDict(int xueId)
    {
        if (m_xueId_level_dict == null)
        {
            m_xueId_level_dict = new Dictionary<int, Dictionary<int, Model>>();
        }
        int key = xueId;
        if (m_xueId_level_dict.ContainsKey(key))
        {
            return m_xueId_level_dict[key];
        }
        Dictionary<int, Model> result = new Dictionary<int, Model>();
        foreach (Model model in Dict.Values)
        {
            if (model.xueId == xueId)
            {
                result.Add(model.level , model);
            }
        }
        m_xueId_level_dict.Add(key, result);
        return result;
    }

    /// <summary>
    /// Returns null when the xueId has no row for that level.
    /// </summary>
    public Model GetModel(int xueId, int level)
    {
        Dictionary<int, Model> dict = GetDict(xueId);
        if (dict.ContainsKey(level))
        {
            return dict[level];
        }
        return null;
    }

    /// <summary>
    /// Returns the number of rows for the xueId. This equals the highest level only when levels run
    /// 1, 2, 3 and so on without gaps: levels 1 to 10 give 10, but levels 1, 2 and 5 give 3.
    /// </summary>
    public int GetMaxLevel(int xueId)
    {
        Dictionary<int, Model> dict = GetDict(xueId);
        return dict.Count;
    }
}
