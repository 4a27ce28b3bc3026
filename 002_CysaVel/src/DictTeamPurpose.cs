/*
 * Loads the team purpose table from team_purpose.txt into a dictionary keyed by id. Load joins the
 * folder and the file name and hands DoParse to a DictFileReader. DoParse replaces m_dict and adds
 * one Model per row. When the rows run out, it fires the stored callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTeamPurpose
{
    /// <summary>
    /// 自由组队角色定位
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int moduleId;             //  所在模块                
		public List<string> levelLimit; //  VIP增加自动加入等级上限                

		/// <summary>
		/// Shallow copy: levelLimit is the same list object in both copies.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTeamPurpose()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	public Model GetModel(int id)
	{
		// Logs and returns null when nothing is loaded yet; a missing id returns null without a
		// log.
		if( m_dict == null )
		{
			Debug.LogError("DictTeamPurpose m_dict Is Null");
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
		return "team_purpose.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            // A null or empty row marks the end of the data.
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.moduleId = DictTypeConvert.ParseInt(fields[1]);
			model.levelLimit = DictTypeConvert.ParseArrayString(fields[2]);
		    // Duplicate ids keep the first row, and later ones are logged and skipped.
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTeamPurpose Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

}
