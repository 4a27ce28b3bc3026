/*
 * Loads break_through_point_reward.txt into a dictionary keyed by pointRewardId, each row holding
 * a points value and a list of ints parsed from its reward column. Load composes the path and
 * passes DoParse to a DictFileReader. DoParse rebuilds m_dict and then calls the stored callback
 * with the file name. GetModel looks rows up by pointRewardId and returns null both before loading
 * and for unknown keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//逢魔破(积分奖励)
public class DictBreakThroughPointReward
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughPointReward()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int pointRewardId)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBreakThroughPointReward m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(pointRewardId))
            return m_dict[pointRewardId];

        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();
        // For path "Config" the reader opens "Config/break_through_point_reward.txt"; a path that
        // already ends in a slash is not given a second one.
        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "break_through_point_reward.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.pointRewardId = DictTypeConvert.ParseInt(fields[0]);
            model.points = DictTypeConvert.ParseInt(fields[1]);
            model.rewards = DictTypeConvert.ParseArrayInt(fields[2]);
            // A repeated pointRewardId keeps the first row.
            if (!m_dict.ContainsKey(model.pointRewardId))
                m_dict.Add(model.pointRewardId, model);
            else
                Debug.LogError("DictBreakThroughPointReward Parse:Same Key = " + model.pointRewardId);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int pointRewardId;
        public int points;
        public List<int> rewards;

        /// <summary>
        /// Shallow copy: the clone and the original share one rewards list.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
