/*
 * Loads the task table, keyed by taskId, with title and story text, opening conditions, automatic
 * open and finish flags, accept and deliver Npc and Ep ids, and a reward id list. Load builds the
 * path, stores the callback and passes DoParse to DictFileReader. DoParse refills the dictionary
 * and calls that callback once all rows are in. Before that, Dict is null, and GetModel logs an
 * error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskBase
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int taskId;
        public int taskType;
        public string title;
        public string story;
        public int preTaskIdCondition;
        public int levelCondition;
        public int countryCondition;
        public int autoOpen;
        public int autoFinish;
        public int acceptNpcId;
        public int acceptEpId;
        public int deliverNpcId;
        public int deliverEpId;
        public List<int> rewards;

        /// <summary>
        /// MemberwiseClone copies the rewards reference, so a clone and the original share one
        /// list; changing it through either changes both.
        /// </summary>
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
	/// Null before loading, with an error log, or for an unknown taskId, with no log.
	/// </summary>
	public Model GetModel(int taskId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskBase m_dict Is Null");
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
		return "task_base.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		// Each parse starts from an empty dictionary, so rows from an earlier load do not survive.
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends parsing. Every other row needs at least 14 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskId = DictTypeConvert.ParseInt(token[0]);
			model.taskType = DictTypeConvert.ParseInt(token[1]);
			// Title and story go through ParseTextString rather than the ParseString used for
			// plain resource names.
			model.title = DictTypeConvert.ParseTextString(token[2]);
			model.story = DictTypeConvert.ParseTextString(token[3]);
			model.preTaskIdCondition = DictTypeConvert.ParseInt(token[4]);
			model.levelCondition = DictTypeConvert.ParseInt(token[5]);
			model.countryCondition = DictTypeConvert.ParseInt(token[6]);
			model.autoOpen = DictTypeConvert.ParseInt(token[7]);
			model.autoFinish = DictTypeConvert.ParseInt(token[8]);
			model.acceptNpcId = DictTypeConvert.ParseInt(token[9]);
			model.acceptEpId = DictTypeConvert.ParseInt(token[10]);
			model.deliverNpcId = DictTypeConvert.ParseInt(token[11]);
			model.deliverEpId = DictTypeConvert.ParseInt(token[12]);
			// The last column becomes an int list in rewards.
			model.rewards = DictTypeConvert.ParseArrayInt(token[13]);

			// Duplicate taskIds keep the first row; later ones are logged and dropped.
			if(m_dict.ContainsKey(model.taskId) == false)
			{
				m_dict.Add(model.taskId, model);
			}
			else
			{
				Debug.LogError("DictTaskBase Parse:Same Key = " + model.taskId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
