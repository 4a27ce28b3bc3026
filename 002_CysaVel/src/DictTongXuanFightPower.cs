/*
 * Loads fight power coefficients from tong_xuan_fight_power.txt into a dictionary keyed by id, and
 * answers lookups by the pair of heroAptitude and tongxuanId. Load builds the path and passes
 * DoParse to a DictFileReader. DoParse fills m_dict and calls the callback with the file name. On
 * a cache miss, the pair lookup scans Dict and stores the answer under a string key, so it must
 * not be called before DoParse has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTongXuanFightPower
{
    /// <summary>
    /// 战力通玄系数
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int heroAptitude;         //  资质系数                
		public int tongxuanId;           //  通玄                
		public double powerFactor;        //  战力                
		public double mmoPowerFactor;     //  战力                
		public double fubenPowerFactor;   //  战力                
		public double arenaPowerFactor;   //  战力                
		public double breakThroughPowerFactor;  //  战力                

		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTongXuanFightPower()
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
			Debug.LogError("DictTongXuanFightPower m_dict Is Null");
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
		return "tong_xuan_fight_power.txt";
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
			model.heroAptitude = DictTypeConvert.ParseInt(fields[1]);
			model.tongxuanId = DictTypeConvert.ParseInt(fields[2]);
			// Five double coefficients follow, in columns three to seven.
			model.powerFactor = DictTypeConvert.ParseDouble(fields[3]);
			model.mmoPowerFactor = DictTypeConvert.ParseDouble(fields[4]);
			model.fubenPowerFactor = DictTypeConvert.ParseDouble(fields[5]);
			model.arenaPowerFactor = DictTypeConvert.ParseDouble(fields[6]);
			model.breakThroughPowerFactor = DictTypeConvert.ParseDouble(fields[7]);
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTongXuanFightPower Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

	/// <summary>
	/// Memo of pair lookups, keyed by the string from GetKey. It holds misses as null entries too
	/// and is not cleared when the table is parsed again.
	/// </summary>
	Dictionary<string, Model> m_aptitude_tongxuanId_dicts;
	public Model GetModel(int heroAptitude, int tongxuanId)
	{
		if (m_aptitude_tongxuanId_dicts == null)
		{
			m_aptitude_tongxuanId_dicts = new Dictionary<string, Model>();
		}

		string key = GetKey(heroAptitude, tongxuanId);

		if (m_aptitude_tongxuanId_dicts.ContainsKey(key))
		{
			return m_aptitude_tongxuanId_dicts[key];
		}

		// On a miss, the first matching row in Dict's enumeration order is taken. If none matches,
		// null is stored, so the next call with the same pair returns null straight from the
		// cache.
		Model result = null;
		foreach (Model item in Dict.Values)
		{
			if (item.heroAptitude == heroAptitude && item.tongxuanId == tongxuanId)
			{
				result = item;
				break;
			}
		}

		m_aptitude_tongxuanId_dicts.Add(key, result);
		return result;
	}

	private string GetKey(int heroAptitude,int tongxuanId)
	{
		// Example: heroAptitude 3 and tongxuanId 12 give "heroAptitude=3&tongxuanId=12". The
		// labels and the separator keep pairs such as (1, 23) and (12, 3) apart.
		return "heroAptitude=" + heroAptitude + "&tongxuanId=" + tongxuanId;
	}

}
