/*
 * Maps a taskId to a model string from the task fake model table. Load builds the path from the
 * directory and GetFileName, then gives DoParse to DictFileReader. DoParse rebuilds the dictionary
 * and calls the stored callback with the file name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务假模型表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskFakeModel
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int taskId;
        public string model;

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
	/// Returns null before loading, with an error log, and for a taskId with no row, with no log.
	/// </summary>
	public Model GetModel(int taskId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskFakeModel m_dict Is Null");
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
		return "task_fake_model.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends parsing; other rows need at least 2 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskId = DictTypeConvert.ParseInt(token[0]);
			model.model = DictTypeConvert.ParseString(token[1]);

			// Only the first row per taskId is stored; repeats are logged.
			if(m_dict.ContainsKey(model.taskId) == false)
			{
				m_dict.Add(model.taskId, model);
			}
			else
			{
				Debug.LogError("DictTaskFakeModel Parse:Same Key = " + model.taskId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			// Reports completion with the bare file name.
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
