/*
 * Loads the free team position table from team_pos.txt into a dictionary keyed by id, and also
 * offers a view keyed by posid. Load builds the path and passes DoParse to a DictFileReader.
 * DoParse fills m_dict and then calls back with the file name. GetAllTeamPosModel builds its posid
 * map from Dict on its first call, so DoParse must have run before that call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTeamPos
{
    /// <summary>
    /// 自由组队岗位
    /// </summary>
    [Serializable]
	public class Model
	{
		public int id;                   //  编号                
		public int posid;                //  岗位                
		public int level;                //  开放等级                
		public List<int> taskids;       //  解锁任务条件                

		/// <summary>
		/// Shallow copy: the clone shares the same taskids list, so changing the list through one
		/// object changes it for both.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTeamPos()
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
			Debug.LogError("DictTeamPos m_dict Is Null");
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
		return "team_pos.txt";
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
			model.posid = DictTypeConvert.ParseInt(fields[1]);
			model.level = DictTypeConvert.ParseInt(fields[2]);
			// Columns are read by fixed position, and ParseArrayInt turns the fourth field into
			// the list of task ids.
			model.taskids = DictTypeConvert.ParseArrayInt(fields[3]);
		    if( !m_dict.ContainsKey(model.id) )
		    {
    			m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictTeamPos Parse:Same Key = " + model.id);
            }
        }
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

    /// <summary>
    /// Posid-to-model map built lazily on the first call; once built, it is not rebuilt when
    /// DoParse fills m_dict again.
    /// </summary>
    Dictionary<int, Model> m_TeamPos;
    public Dictionary<int, Model> GetAllTeamPosModel()
    {

        if( m_TeamPos == null)
        {

            m_TeamPos = new Dictionary<int, Model>();

            foreach (Model item in Dict.Values)
            {
                // Dictionary.Add throws on a posid that is already present, so each row must carry
                // its own posid.
                m_TeamPos.Add(item.posid, item);
            }
        }

       return m_TeamPos;
    }

}
