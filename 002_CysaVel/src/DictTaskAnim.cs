/*
 * Loads the task animation table into a dictionary keyed by taskId, where each row names an
 * animation for a task state. Load joins the path with the file name and passes DoParse to
 * DictFileReader. DoParse rebuilds the dictionary and then calls the stored callback. Because only
 * one row per taskId is kept, two states of the same task cannot both be held here.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 模型动作表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskAnim
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int taskId;
        public int taskState;
        public string aniName;

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
    
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	/// <summary>
	/// Returns null both before loading, with an error log, and for an unknown taskId, with no log.
	/// </summary>
	public Model GetModel(int taskId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskAnim m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(taskId))
		{
			return m_dict[taskId];
		}
		
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// Must be set before the reader is built, since DoParse calls it when parsing ends.
		m_loadFinishedCallBack = callBack;

		string fileName = path;
		if(fileName.EndsWith("/") == false)
		{
			fileName += "/";
		}
		fileName += GetFileName();
		
		DictFileReader dictFileReader = new DictFileReader(fileName, DoParse);
	}

	
	public string GetFileName()
	{
		return "task_anim.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// Stops at the first null or empty row; any other row needs at least 3 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskId = DictTypeConvert.ParseInt(token[0]);
			model.taskState = DictTypeConvert.ParseInt(token[1]);
			model.aniName = DictTypeConvert.ParseString(token[2]);

			// A second row with the same taskId is logged and ignored, so the first row wins.
			if(m_dict.ContainsKey(model.taskId) == false)
			{
				m_dict.Add(model.taskId, model);
			}
			else
			{
				Debug.LogError("DictTaskAnim Parse:Same Key = " + model.taskId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
