/*
 * Loads scene_doctor_npc.txt into id-keyed rows that link a scene id and an npc id to a list of
 * country values. Load stores the callback and passes DoParse to a DictFileReader. DoParse reads
 * four columns per row into a new dictionary, keeps the first row for each id, and then calls the
 * callback with the file name. Lookups return null before parsing or for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictSceneDoctorNpc
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictSceneDoctorNpc()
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
            Debug.LogError("DictSceneDoctorNpc m_dict Is Null");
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
		return "scene_doctor_npc.txt";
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
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.sceneid = DictTypeConvert.ParseInt(cols[1]);
			model.npcid = DictTypeConvert.ParseInt(cols[2]);
			// countrytype comes from a single cell through ParseArrayInt, so one row can hold
			// several country values.
			model.countrytype = DictTypeConvert.ParseArrayInt(cols[3]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictSceneDoctorNpc Parse:Same Key = " + model.id);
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
		public int id;//id
		public int sceneid;//场景
		public int npcid;//npcid
		public List<int> countrytype;//国家

        public virtual Model Clone()
        {
            // The clone is shallow and shares the countrytype list with the stored row.
            return MemberwiseClone() as Model;
        }
    }
	
}
