/*
 * Loads ride_fight_power.txt into a dictionary that maps each row id to a ride skill id and a
 * double factor. Load records the finish callback and gives DoParse to a DictFileReader for the
 * path plus the file name. DoParse reads rows until a null or empty one, keeps the first row for
 * each id, and then invokes the callback with the file name.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRideFightPower
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRideFightPower()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    /// <summary>
    /// Lookup is by row id, not by rideSkillId, so finding a row by skill needs a scan of Dict.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictRideFightPower m_dict Is Null");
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
		return "ride_fight_power.txt";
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
			// Each row needs three columns: the id, the skill id, and then the factor parsed as a
			// double.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.rideSkillId = DictTypeConvert.ParseInt(cols[1]);
			model.powerFactor = DictTypeConvert.ParseDouble(cols[2]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRideFightPower Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int rideSkillId;//坐骑技能id
		public double powerFactor;//战力加成系数

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
