/*
 * Loads the task target type table from task_target_type.txt into a dictionary keyed by id and
 * serves lookups from it. Load builds the file path and hands DoParse to a DictFileReader. DoParse
 * fills m_dict row by row and then reports the file name through the stored callback, if one was
 * given. GetModel and Dict read m_dict, which stays null until DoParse has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTaskTargetType
{
    /// <summary>
    /// 任务目标类型
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;
		public int orderId;
		public int showProgress;
		public string guideText;

		/// <summary>
		/// Shallow copy: the guideText string is shared, and the int fields are copied.
		/// </summary>
		public virtual Model Clone()
		{
			Model item = this.MemberwiseClone() as Model;
			return item;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTaskTargetType()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	public Model GetModel(int id)
	{
		// Null here means DoParse has not run yet, and that case is logged; an unknown id returns
		// null with no log.
		if( m_dict == null )
		{
			Debug.LogError("DictTaskTargetType m_dict Is Null");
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
		// A separator is added only when missing, so "Data" and "Data/" both give
		// "Data/task_target_type.txt".
		if (!wholeFile.EndsWith("/"))
		{
			wholeFile = wholeFile + "/";
		}
		wholeFile = wholeFile + GetFileName();

        DictFileReader fileReader = new DictFileReader(wholeFile, DoParse);
	}
	
	public string GetFileName()
	{
		return "task_target_type.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    // A fresh dictionary on each parse, so rows from an earlier load are dropped.
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.orderId = DictTypeConvert.ParseInt(fields[1]);
			model.showProgress = DictTypeConvert.ParseInt(fields[2]);
			model.guideText = DictTypeConvert.ParseTextString(fields[3], null);
		    // On a repeated id the first row is kept and the later one is only logged.
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTaskTargetType Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

}
