/*
 * Loads scene_item.txt into records keyed by id, each giving a scene id and a list of position
 * ids, and looks them up by id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneItem
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneItem()
	{
	}
	
	#region Access
	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}
	
	/// <summary>
	/// Returns null with an error log if parsing has not run, and null without a log for an unknown
	/// id.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictSceneItem m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		
		return null;
	}
	#endregion
	
	#region Load
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		
		string fileStr = path;
		if(!fileStr.EndsWith("/"))
		{
			fileStr += "/";
		}
		fileStr += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(fileStr, DoParse);
	}
	public string GetFileName()
	{
		return "scene_item.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] s = fileReader.ReadRow();
			// Stops at the first null or empty row; rows need three columns, with column 2 parsed
			// as an integer list.
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.scene_id = DictTypeConvert.ParseInt(s[1]);
			model.position_id = DictTypeConvert.ParseArrayInt(s[2]);

			// A repeated id keeps the earlier row and only logs the clash.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneItem Parse:Same Key = " + model.id);
			}
		}
		
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
	#endregion
	
	#region Model/Enumerator
	[System.Serializable]
	public class Model
	{
		public int id;
		public int scene_id;
		public List<int> position_id;
		
		/// <summary>
		/// The copy shares the position_id list with the original.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion
}
