/*
 * Loads ride_level.txt into id-keyed rows that give, for each level, the goods and gold it
 * consumes and the skill points it grants. Load stores the callback and resolves the path. DoParse
 * fills m_dict when the DictFileReader calls it and then fires the callback, and GetMaxLevel reads
 * the loaded table. Dict and GetModel return null before that parse.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRideLevel
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRideLevel()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictRideLevel m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

	/// <param name="callBack">Call back.</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fileName = path;
		if(!fileName.EndsWith("/"))
		{
			fileName += "/";
		}
		fileName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fileName,DoParse);
	}
	
	public string GetFileName()
	{
		return "ride_level.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// Rows are keyed by id while level is a separate column, so GetModel takes the row id,
			// not the level.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.level = DictTypeConvert.ParseInt(cols[1]);
			model.needGoodsNum = DictTypeConvert.ParseInt(cols[2]);
			model.needGold = DictTypeConvert.ParseInt(cols[3]);
			model.getSkillPoint = DictTypeConvert.ParseInt(cols[4]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRideLevel Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	#region extern

	//获取最大等级
	public int GetMaxLevel()
	{
		// Counts the loaded rows, which equals the top level only when there is one row per level;
		// for example, fifty rows for levels 1 to 50 give 50. Before parsing, Dict is null and
		// this throws.
		return Dict.Count;
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int level;//进度
		public int needGoodsNum;//升级消耗的材料数量
		public int needGold;//升级消耗金币数
		public int getSkillPoint;//获得技能点数

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

	#endregion
}
