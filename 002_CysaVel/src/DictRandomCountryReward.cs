/*
 * Loads random_country_reward.txt into id-keyed rows of four integers and answers lookups by id.
 * Load remembers the callback and passes DoParse to a DictFileReader built for the path plus the
 * file name. DoParse creates a fresh dictionary, reads rows until the reader returns null or an
 * empty row, and then reports the file name through the callback. GetModel returns null for an
 * unknown id, and also before any parse, when it logs an error as well.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRandomCountryReward
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRandomCountryReward()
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
            Debug.LogError("DictRandomCountryReward m_dict Is Null");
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
		return "random_country_reward.txt";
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
			// Each row needs at least four columns, read in fixed order: id, classId, objId,
			// valNum.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.classId = DictTypeConvert.ParseInt(cols[1]);
			model.objId = DictTypeConvert.ParseInt(cols[2]);
			model.valNum = DictTypeConvert.ParseInt(cols[3]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRandomCountryReward Parse:Same Key = " + model.id);
			}
		}
		// The callback fires after all rows are stored, even when the table had no rows.
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int classId;//对象类型
		public int objId;//对象ID
		public int valNum;//对象个数

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
