/*
 * Loads chong_xue_fight_power.txt into id-keyed rows of power factors, each for an aptitude and
 * xueId pair. Load passes DoParse to a DictFileReader, and DoParse fills the id dictionary and
 * calls back with the file name. The two-argument GetModel finds a row by aptitude and xueId with
 * a linear scan. It stores the answer in a second, string-keyed cache so later calls skip the
 * scan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChongXueFightPower
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public int aptitude;//	int
    public int xueId;//	int
    public double powerFactor;//	float
    public double mmoPowerFactor;//	float
    public double fubenPowerFactor;//	float
    public double arenaPowerFactor;//	float
    public double breakThroughPowerFactor;//	float

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChongXueFightPower()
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
			Debug.LogError("DictChongXueFightPower m_dict Is Null");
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
		return "chong_xue_fight_power.txt";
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
            model.aptitude = DictTypeConvert.ParseInt(rowValus[1]);
            model.xueId = DictTypeConvert.ParseInt(rowValus[2]);
            model.powerFactor = DictTypeConvert.ParseDouble(rowValus[3]);
            model.mmoPowerFactor = DictTypeConvert.ParseDouble(rowValus[4]);
            model.fubenPowerFactor = DictTypeConvert.ParseDouble(rowValus[5]);
            model.arenaPowerFactor = DictTypeConvert.ParseDouble(rowValus[6]);
            model.breakThroughPowerFactor = DictTypeConvert.ParseDouble(rowValus[7]);

            // The first row for an id is kept, and a repeat is logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChongXueFightPower Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

    /// <summary>
    /// Created on first use. DoParse does not clear it, so entries found before a reload still hold
    /// the rows from the earlier parse.
    /// </summary>
    private Dictionary<string, Model> m_aptitude_xueId_dicts;

    /// <summary>
    /// Scans Dict.Values and takes the first row whose aptitude and xueId both match, in the
    /// dictionary's enumeration order. The result is cached even when it is null, so a pair with no
    /// row also skips the scan next time. Dict must be loaded first; if m_dict is null, the foreach
    /// throws a NullReferenceException.
    /// </summary>
    public Model GetModel(int aptitude, int xueId)
    {
        if (m_aptitude_xueId_dicts == null)
        {
            m_aptitude_xueId_dicts = new Dictionary<string, Model>();
        }
        string key = GetKey(aptitude , xueId);
        if (m_aptitude_xueId_dicts.ContainsKey(key))
        {
            return m_aptitude_xueId_dicts[key];
        }
        Model result = null;
        foreach (Model model in Dict.Values)
        {
            if (model.aptitude == aptitude && model.xueId == xueId)
            {
                result = model;
                break;
            }
        }
        m_aptitude_xueId_dicts.Add(key, result);
        return result;
    }

    /// <summary>
    /// Aptitude 5 and xueId 2 give "aptitude=5&amp;xueId=2". The text separators keep pairs such as
    /// 1,23 and 12,3 apart.
    /// </summary>
    private string GetKey(int aptitude , int xueId)
    {
        return "aptitude=" + aptitude + "&xueId=" + xueId;
    }
}
