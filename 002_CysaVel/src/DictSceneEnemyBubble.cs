/*
 * Loads scene_enemy_bubble.txt into records of an id, an integer time and a text content, keyed by
 * id, following the same Load, DoParse and callback path as the other tables.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DictSceneEnemyBubble
{
	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSceneEnemyBubble()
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
	/// Logs and returns null when called before parsing; an unknown id returns null without a log.
	/// </summary>
	public Model GetModel(int id)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictSceneEnemyBubble m_dict Is Null");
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
		return "scene_enemy_bubble.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] s = fileReader.ReadRow();
			// Rows need three columns; a null or empty row ends the read, and the callback then
			// gets "scene_enemy_bubble.txt".
			if(s == null || s.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(s[0]);
			model.time = DictTypeConvert.ParseInt(s[1]);
			model.content = DictTypeConvert.ParseTextString(s[2]);

			// Keeps the first row for each id and logs any repeat.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictSceneEnemyBubble Parse:Same Key = " + model.id);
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
		public int time;
		public string content;
		
		/// <summary>
		/// Copies all three fields; the string is shared, which is harmless because strings are
		/// immutable.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
	#endregion
}
