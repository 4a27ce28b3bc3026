/*
 * Loads scene point rows from tab-separated files under Dict/ and serves lookups by scene name and
 * id. Load builds the file name from the scene name, and DoParse rebuilds m_dict keyed by
 * point_id. Load then copies every row into m_copyDict keyed by "sence_res_id|position_id".
 * GetModel reloads whenever it is asked for a different scene and reads only m_copyDict.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
#region ExportScriptFile
// <summary>
// DictScenePoint		    
// </summary>
public class DictScenePointManager
{
	public class Model
	{
		// point_id
		public int point_id;
		// sence_res_id
		public string sence_res_id;
		// position_id
		public int position_id;
		// positionx
		public float positionx;
		// PositionY
		public float PositionY;
		// positionz
		public float positionz;
		// eluery
		public float eluery;
	}
	
	private static DictScenePointManager m_instance;
	
	/// <summary>
	/// It is static, so the last loaded scene name is still shared after a Release and a new
	/// instance.
	/// </summary>
	private static string m_sceneName = string.Empty;
	public static DictScenePointManager Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new DictScenePointManager();
			}
			return m_instance;
		}
	}
	
	public static void Release()
	{
		if (m_instance != null)
		{
			m_instance.Destory();
		}
		m_instance = null;
	}
	
	private void Init()
	{
	}
	
	private void Destory()
	{
	}
	
	public string GetSceneName()
	{
		return m_sceneName;
	}
	
	private Dictionary<int, Model> m_dict;
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	/// <summary>
	/// Never cleared, so entries from every scene loaded so far pile up here, and for a repeated
	/// key the first row stored wins.
	/// </summary>
	private Dictionary<string, Model> m_copyDict = new Dictionary<string,Model>();

	private Dictionary<int, string> m_lineDict = new Dictionary<int, string>();
	public Dictionary<int, string> LineDict
	{
		get{ return m_lineDict; }
	}

	private StringBuilder m_keySB = new StringBuilder();
	private readonly char[] m_splitChars = new char[]{'\t'};

	public Model GetModel(string name, int point_id)
	{
		// An empty name skips loading and searches whatever has already been loaded.
		if(name != string.Empty && name != m_sceneName)
		{
			Load(name, null);
		}
		if(null == m_dict)
		{
			Debug.LogError("DictScenePoint m_dict Is Null");
			return null;
		}
		// For name "s1" and point_id 3 the key is "s1|3", matched against keys built from
		// sence_res_id and position_id.
		string li = string.Format("{0}{1}{2}", name, "|", point_id);
		if(m_copyDict.ContainsKey(li))
		{
			return m_copyDict[li];
		}
		return null;
	}
	
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		m_sceneName = path;
		if(m_keySB != null)
		{
			m_keySB.Remove(0,m_keySB.Length);
		}
		m_keySB.Append("Dict/");
		if(!m_keySB.ToString().EndsWith("/"))
		{
			m_keySB.Append("/");
		}
		// Scene "s1" reads Dict/scene_point_s1.txt, and an empty name reads Dict/scene_point.txt.
		if(path != string.Empty)
		{
			m_keySB.Append("scene_point_");
			m_keySB.Append(path);
			m_keySB.Append(".txt");
		}
		else
		{
			m_keySB.Append("scene_point.txt");
		}
		DictFileReader reader = new DictFileReader(m_keySB.ToString(), DoParse);

		// Walks m_dict as DoParse filled it and indexes each row by its scene id and position id.
		foreach(var pair in Dict)
		{
			string li = string.Format("{0}{1}{2}", pair.Value.sence_res_id, "|", pair.Value.position_id);
			if(!m_copyDict.ContainsKey(li))
			{
				m_copyDict.Add(li, pair.Value);
			}
		}
		if(null != m_loadFinishedCallBack)
		{
			// The callback always gets "scene_point.txt", whichever scene was loaded.
			m_loadFinishedCallBack(GetFileName());
		}
	}
	
	public string GetFileName()
	{
		return "scene_point.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		do
		{
			string lineString = fileReader.ReadLine();
			if(null == lineString || lineString.Length <= 0)
				break;
			string[] values = lineString.Split(m_splitChars);
			if(null == values || values.Length <= 0)
				break;
			Model model = new Model();
			//point_id
			model.point_id=DictTypeConvert.ParseInt(values[0]);
			//sence_res_id
			model.sence_res_id=DictTypeConvert.ParseString(values[1]);
			//position_id
			model.position_id=DictTypeConvert.ParseInt(values[2]);
			//positionx
			model.positionx=(float)DictTypeConvert.ParseDouble(values[3]);
			//PositionY
			model.PositionY=(float)DictTypeConvert.ParseDouble(values[4]);
			//positionz
			model.positionz=(float)DictTypeConvert.ParseDouble(values[5]);
			//eluery
			model.eluery=(float)DictTypeConvert.ParseDouble(values[6]);
			if(!m_dict.ContainsKey(model.point_id))
			{
				m_dict.Add(model.point_id, model);
			}
			else
			{
				Debug.LogError("DictScenePoint Parse:Same Key = " + model.point_id);
			}
			// m_lineDict is not reset per load, so a point_id already recorded from an earlier
			// file keeps its first raw line.
			if(!m_lineDict.ContainsKey(model.point_id))
			{
				m_lineDict.Add(model.point_id, lineString);
			}
		}
		while(true);
	}
}
#endregion ExportScriptFile
