/*
 * Loads chong_xue_effect.txt into rows keyed by id, each linking a hero and a xueId to a skill and
 * a rate. Load passes DoParse to a DictFileReader, and DoParse fills the dictionary and calls back
 * with the file name. A second GetModel overload builds the id from a hero and xueId pair, so the
 * ids in the file must follow that form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChongXueEffect
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public int heroId;//	int
    public int xueId;//	int
    public int effectBattleType;//	int
    public int skillId;//	int
    public double skillRate;//	float

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChongXueEffect()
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
			Debug.LogError("DictChongXueEffect m_dict Is Null");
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
		return "chong_xue_effect.txt";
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
			
            // Each row needs at least six values. Only column 5 is parsed as a double.
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            model.heroId = DictTypeConvert.ParseInt(rowValus[1]);
            model.xueId = DictTypeConvert.ParseInt(rowValus[2]);
            model.effectBattleType = DictTypeConvert.ParseInt(rowValus[3]);
            model.skillId = DictTypeConvert.ParseInt(rowValus[4]);
            model.skillRate = DictTypeConvert.ParseDouble(rowValus[5]);

            // The first row for an id is kept, and a repeat is logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChongXueEffect Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

    /// <summary>
    /// Builds the key as heroId * 100 + xueId, so heroId 12 with xueId 3 looks up id 1203. The key
    /// is unique only while xueId stays between 0 and 99: xueId 100 for hero 12 would give 1300,
    /// the same key as hero 13 with xueId 0. A missing key returns null through the one-argument
    /// GetModel.
    /// </summary>
    public Model GetModel(int heroId, int xueId)
    {
        int key = (heroId) * 100 + xueId;
        return GetModel(key);
    }
}
