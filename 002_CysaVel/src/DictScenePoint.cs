/*
 * Loads scene_point.txt into points keyed by point_id, each with a resource id string, a position
 * id, three coordinates and an eluery value, and looks them up by point_id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictScenePoint
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictScenePoint()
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
	/// Keyed by point_id, not by position_id; returns null for an unknown point and logs only when
	/// nothing is loaded.
	/// </summary>
	public Model GetModel(int point_id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictScenePoint m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(point_id))
		{
			return m_dict[point_id];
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
		return "scene_point.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] s = fileReader.ReadRow();
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.point_id = DictTypeConvert.ParseInt(s[0]);
			// Read with ParseString rather than ParseTextString, which the other tables use for
			// their text columns.
			model.sence_res_id = DictTypeConvert.ParseString(s[1]);
			model.position_id = DictTypeConvert.ParseInt(s[2]);
			// Parsed as a double and narrowed to float, so each value keeps only float precision
			// of about seven significant digits.
			model.positionx = (float)DictTypeConvert.ParseDouble(s[3]);
			model.PositionY = (float)DictTypeConvert.ParseDouble(s[4]);
			model.positionz = (float)DictTypeConvert.ParseDouble(s[5]);
			model.eluery = (float)DictTypeConvert.ParseDouble(s[6]);

			// The first row for each point_id is kept, and repeats are logged.
			if(!m_dict.ContainsKey(model.point_id))
			{
				m_dict.Add(model.point_id, model);
			}
			else
			{
				Debug.LogError("DictScenePoint Parse:Same Key = " + model.point_id);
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
		public int point_id;
		public string sence_res_id;
		public int position_id;
		public float positionx;
		public float PositionY;
		public float positionz;
		public float eluery;
		
		/// <summary>
		/// Every field is a number or a string, so the copy can be edited without touching the
		/// cached point.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion
}
