/*
 * Loads the task target table keyed by taskTargetId and also answers, per taskId, which target
 * rows belong to that task. Load and DoParse fill m_dict and then call the stored callback, as in
 * the other tables. GetTargets groups m_dict by taskId on its first call and caches that grouping
 * in m_dictTaskTargets. GetFirstTarget reads the first entry of that group, so both methods need
 * DoParse to have run first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务目标表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskTarget
{
	private Dictionary<int, Model> m_dict = null;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	/// <summary>
	/// Index from taskId to its target rows, built on the first GetTargets call. DoParse does not
	/// clear it, so a reload after that call leaves it holding the earlier models.
	/// </summary>
	private Dictionary<int, List<Model>> m_dictTaskTargets;

    [System.Serializable]
    public class Model
    {
        public int taskTargetId;
        public int taskId;
        public int step;
        public string desc;
        public int targetType;
        public int targetNum1;
        public int targetNum2;
        public int targetNum3;
        public int sceneId;
        public int positionId;
        public int isNpcCameraFeature;       
        public List<double> featureAngles;
        public int beforeDialogId;
        public int afterDialogId;

        /// <summary>
        /// Shallow copy: featureAngles is the same list object in the clone and the original.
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
	/// Returns null before loading, with an error log, or for an unknown taskTargetId, with no log.
	/// </summary>
	public Model GetModel(int taskTargetId)
	{
		if(m_dict == null)
		{
			Debug.LogError("DictTaskTarget m_dict Is Null");
			return null;
		}
		
		if(m_dict.ContainsKey(taskTargetId))
		{
			return m_dict[taskTargetId];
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
		return "task_target.txt";
	}
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();

		while(true)
		{
			string[] token = fileReader.ReadRow();
			// A null or empty row ends parsing; other rows need at least 14 tokens.
			if(token == null || token.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.taskTargetId = DictTypeConvert.ParseInt(token[0]);
			model.taskId = DictTypeConvert.ParseInt(token[1]);
			model.step = DictTypeConvert.ParseInt(token[2]);
			model.desc = DictTypeConvert.ParseTextString(token[3]);
			model.targetType = DictTypeConvert.ParseInt(token[4]);
			model.targetNum1 = DictTypeConvert.ParseInt(token[5]);
			model.targetNum2 = DictTypeConvert.ParseInt(token[6]);
			model.targetNum3 = DictTypeConvert.ParseInt(token[7]);
			model.sceneId = DictTypeConvert.ParseInt(token[8]);
			model.positionId = DictTypeConvert.ParseInt(token[9]);
			model.isNpcCameraFeature = DictTypeConvert.ParseInt(token[10]);
			// A single column holds a list of doubles, parsed into featureAngles.
			model.featureAngles = DictTypeConvert.ParseArrayDouble(token[11]);
			model.beforeDialogId = DictTypeConvert.ParseInt(token[12]);
			model.afterDialogId = DictTypeConvert.ParseInt(token[13]);

			// A duplicate taskTargetId keeps the first row and logs the repeat.
			if(m_dict.ContainsKey(model.taskTargetId) == false)
			{
				m_dict.Add(model.taskTargetId, model);
			}
			else
			{
				Debug.LogError("DictTaskTarget Parse:Same Key = " + model.taskTargetId);
			}
		}

		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}


    /// <summary>
    /// Throws if called before DoParse, since m_dict is enumerated without a null check. Each list
    /// keeps m_dict's enumeration order and is not sorted by step. A found taskId returns the
    /// cached list itself, so a caller that modifies it changes the cache. A missing taskId logs a
    /// warning and returns a fresh empty list.
    /// </summary>
    public List<Model> GetTargets(int taskId)
    {
        if (m_dictTaskTargets == null)
        {
            m_dictTaskTargets = new Dictionary<int, List<Model>>();
            foreach (var targetModel in m_dict.Values)
            {
                if (!m_dictTaskTargets.ContainsKey(targetModel.taskId))
                {
                    m_dictTaskTargets.Add(targetModel.taskId, new List<Model>());
                }

                m_dictTaskTargets[targetModel.taskId].Add(targetModel);
            }
        }

        if (m_dictTaskTargets.ContainsKey(taskId))
        {
            return m_dictTaskTargets[taskId];
        }
        else
        {
            CysaVel.LogFact.Inst().LogWarning("error! cant find taskId=" + taskId + " in DictTaskTarget");
            return new List<Model>();
        }
    }


    /// <summary>
    /// Returns the first row grouped under taskId, or null when the task has none. Since GetTargets
    /// does not sort, this row is not chosen by step.
    /// </summary>
    public Model GetFirstTarget(int taskId)
    {
        Model ret = null;
        var list = GetTargets(taskId);
        if (list.Count > 0)
        {
            ret = list[0];
        }
        return ret;
    }
}
