/*
 * Loads the tongxuan attribute table from tongxuan.txt into a dictionary keyed by id, with each
 * row holding a type, a subtype and a description. Load builds the path and hands DoParse to a
 * DictFileReader. DoParse replaces m_dict, adds a Model per row, and then calls the stored
 * callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTongxuan
{
    /// <summary>
    /// 通玄
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int type;                 //  属性类型                
		public int subtype;              //  子类型                
		public string desc;               //  描述                

		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTongxuan()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	/// <summary>
	/// Returns null without a log for unknown ids; only a missing table is logged.
	/// </summary>
	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictTongxuan m_dict Is Null");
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
		return "tongxuan.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            // Parsing ends at the first null or empty row, and each other row needs four fields.
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.type = DictTypeConvert.ParseInt(fields[1]);
			model.subtype = DictTypeConvert.ParseInt(fields[2]);
			model.desc = DictTypeConvert.ParseTextString(fields[3], null);
		    // Duplicate ids keep the earliest row and log the rest.
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTongxuan Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

}
