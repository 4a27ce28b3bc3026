/*
 * Loads the daily title reward table from title_daily_reward.txt into a dictionary keyed by id.
 * Each row links a titleId to a reward class, an object id and an amount. Load builds the path and
 * passes DoParse to a DictFileReader. DoParse replaces m_dict, adds one Model per row and then
 * fires the stored callback with the file name. Lookup is by row id only, and no index by titleId
 * is kept here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTitleDailyReward
{
    /// <summary>
    /// 爵位每日俸禄
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int titleId;              //  爵位爵位                
		public int classId;              //  奖励类型                
		public int objId;                //  对象ID                
		public int valNum;               //  数值                

		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTitleDailyReward()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	/// <summary>
	/// Null means either that no table is loaded yet, which is logged, or that no row has this id.
	/// </summary>
	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictTitleDailyReward m_dict Is Null");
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
		// Puts exactly one slash before the file name when the path lacks a trailing slash; a path
		// already ending in "/" is used as is.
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
		return "title_daily_reward.txt";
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
			model.titleId = DictTypeConvert.ParseInt(fields[1]);
			model.classId = DictTypeConvert.ParseInt(fields[2]);
			model.objId = DictTypeConvert.ParseInt(fields[3]);
			model.valNum = DictTypeConvert.ParseInt(fields[4]);
		    // The first row wins on a repeated id, and later duplicates are logged and dropped.
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTitleDailyReward Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

}
