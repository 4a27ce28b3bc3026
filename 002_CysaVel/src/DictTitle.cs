/*
 * Loads the title table from title.txt into a dictionary keyed by titleId. Each row carries type,
 * stage, name, three attribute bonuses, two costs, an icon and a daily cap. Load builds the path
 * and hands DoParse to a DictFileReader, and DoParse fills m_dict and then calls back with the
 * file name. GetTitleMaxLevel scans Dict for the highest titleId and caches it in
 * m_title_max_level, so the table must be loaded first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTitle
{
	#region DictStruct

    /// <summary>
    /// 爵位、官爵表
    /// </summary>
    [Serializable]
	public class Model
	{
		public int titleId;              //  编号                
		public int titleType;            //  爵位类型                
		public int titleSteps;           //  爵位阶段                
		public string titleName;          //  爵位名称                
		public double addAttack;          //  攻击                
		public double addDefender;        //  防御                
		public double addHp;              //  生命                
		public int jungong;              //  军功                
		public int hufu;                 //  虎符                
		public string titleIcon;          //  爵位图标                
		public int dayGetMaxJungong;     //  日最大挂机军功                

		/// <summary>
		/// Shallow copy; every field is a value or a string.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	#endregion

	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTitle()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	/// <summary>
	/// Logs and returns null when m_dict has not been filled; an unknown titleId returns null with
	/// no log.
	/// </summary>
	public Model GetModel(int titleId)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictTitle m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(titleId))
		{
			return m_dict[titleId];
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
		return "title.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            // Reading stops at the first null or empty row. Every other row needs eleven fields,
            // indexed 0 to 10.
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.titleId = DictTypeConvert.ParseInt(fields[0]);
			model.titleType = DictTypeConvert.ParseInt(fields[1]);
			model.titleSteps = DictTypeConvert.ParseInt(fields[2]);
			model.titleName = DictTypeConvert.ParseTextString(fields[3], null);
			model.addAttack = DictTypeConvert.ParseDouble(fields[4]);
			model.addDefender = DictTypeConvert.ParseDouble(fields[5]);
			model.addHp = DictTypeConvert.ParseDouble(fields[6]);
			model.jungong = DictTypeConvert.ParseInt(fields[7]);
			model.hufu = DictTypeConvert.ParseInt(fields[8]);
			model.titleIcon = DictTypeConvert.ParseString(fields[9]);
			model.dayGetMaxJungong = DictTypeConvert.ParseInt(fields[10]);
		    // A repeated titleId keeps the first row and logs the later one.
		    if( !m_dict.ContainsKey(model.titleId) )
		    {
    			m_dict.Add(model.titleId, model);
            }
            else
            {
                Debug.LogError("DictTitle Parse:Same Key = " + model.titleId);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

	/// <summary>
	/// Zero means the maximum has not been computed yet. The first positive result is kept for
	/// later calls, even across a reload.
	/// </summary>
	int m_title_max_level;
	public int GetTitleMaxLevel()
	{
		// Example: titleIds 1, 2 and 3 give 3 on the first call, and later calls return 3 without
		// scanning. If no titleId is above zero, the result stays 0 and each call scans again.
		if ( m_title_max_level > 0)
			return m_title_max_level;

		foreach (Model model in Dict.Values)
		{
			if (model.titleId > m_title_max_level)
			{
				m_title_max_level = model.titleId;
			}
		}

		return m_title_max_level;
	}

}
