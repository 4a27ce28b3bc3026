/*
 * Loads the episode step table keyed by stepId and groups steps by episode on demand. Load passes
 * DoParse to DictFileReader, and DoParse fills m_dict from the rows and then calls the stored
 * callback. GetModel looks up a single step. GetStepsInEpisode builds m_EpisodeSteps from m_dict
 * on its first call and reuses it afterwards, so the table must be parsed before that first call.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
/// <summary>
/// 剧情步骤表
/// </summary>
public class DictEpisodeStep
{
    private Dictionary<int, DictEpisodeStep.Model> m_dict;
    public Dictionary<int, DictEpisodeStep.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Maps episodeId to the list of its steps. It stays null until GetStepsInEpisode first runs.
    /// </summary>
    private Dictionary<int, List<Model>> m_EpisodeSteps;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int stepId;//ID 
		public int episodeId;//剧情ID 
		public int orderId;//步骤顺序 
		public string name;//心情
		public string resModel;//模型 
		public string content;//台词 
		public int posId;//排列顺序 
		public double lastTime;//出现时间（单位：秒） 
		public int soundId;//播放音效 
		public int turn;//对话顺序 
		public virtual DictEpisodeStep.Model Clone ()
		{
			return this.MemberwiseClone () as DictEpisodeStep.Model;
		}
	}

    public DictEpisodeStep()
    {

    }

    public DictEpisodeStep.Model GetModel(int stepId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictEpisodeStep m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(stepId))
        {
            return m_dict[stepId];
        }
        else
        {
            return null;
        }
    }


	/// <summary>
	/// 加载Dict文件 
	/// </summary>
	/// <param name="path">文件夹路径</param>
	/// <param name="callBack">加载完成回调</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string _path = path;
		if (!_path.EndsWith ("/")) {
			_path += "/";
		}
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "episode_step.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictEpisodeStep.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// Each row must have at least ten columns. A null or empty row ends the table.
			if (line == null || line.Length == 0)
				break;
			DictEpisodeStep.Model model = new DictEpisodeStep.Model();
			model.stepId = DictTypeConvert.ParseInt (line [0]);
			model.episodeId = DictTypeConvert.ParseInt (line [1]);
			model.orderId = DictTypeConvert.ParseInt (line [2]);
			// The name and content columns go through ParseTextString with a null second argument,
			// unlike resModel, which uses ParseString.
			model.name = DictTypeConvert.ParseTextString (line [3], null);
			model.resModel = DictTypeConvert.ParseString (line [4]);
			model.content = DictTypeConvert.ParseTextString (line [5], null);
			model.posId = DictTypeConvert.ParseInt (line [6]);
			model.lastTime = DictTypeConvert.ParseDouble (line [7]);
			model.soundId = DictTypeConvert.ParseInt (line [8]);
			model.turn = DictTypeConvert.ParseInt (line [9]);
			if( !m_dict.ContainsKey(model.stepId) )
			{
				m_dict.Add(model.stepId, model);
			}
			else
			{
				Debug.LogError("DictEpisodeStep Parse:Same Key = " + model.stepId);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

    public List<Model> GetStepsInEpisode(int epId)
    {
        // The grouping is built only once. A later reload of m_dict does not refresh it.
        if (m_EpisodeSteps == null)
        {
            m_EpisodeSteps = new Dictionary<int,List<Model>>();
            foreach (Model model in m_dict.Values)
            {
                if (!m_EpisodeSteps.ContainsKey(model.episodeId))
	            {
                    m_EpisodeSteps.Add(model.episodeId, new List<Model>());
	            }

                // Steps are added in dictionary enumeration order, not by orderId or turn, so
                // callers that need step order must sort the list themselves.
                m_EpisodeSteps[model.episodeId].Add(model);
            }
        }


        if (!m_EpisodeSteps.ContainsKey(epId))
        {
            // An unknown episode gets a new empty list, never null.
            return new List<Model>();
        }
        else
        {
            // The cached list itself is returned, so a caller that changes it also changes what
            // later calls for that episode return.
            return m_EpisodeSteps[epId];
        }
    }
}
