/*
 * Loads break_through_rank_reward.txt into a dictionary keyed by id. Each row holds a lowestRank
 * number, a rank string and a list of ints parsed from the reward column. Load builds the path and
 * passes DoParse to a DictFileReader. Once DoParse has filled a new m_dict, it calls the stored
 * callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//逢魔破(排名奖励)
public class DictBreakThroughRankReward
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughRankReward()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBreakThroughRankReward m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
            return m_dict[id];

        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();
        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "break_through_rank_reward.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            // Each non-empty row is read as at least four fields; the loop ends at the first null
            // or empty row.
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.lowestRank = DictTypeConvert.ParseInt(fields[1]);
            model.rank = DictTypeConvert.ParseString(fields[2]);
            model.rewards = DictTypeConvert.ParseArrayInt(fields[3]);
            // If two rows share an id, the first stays and the second only produces a Same Key
            // error log.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBreakThroughRankReward Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public int lowestRank;
        public string rank;
        public List<int> rewards;

        /// <summary>
        /// The clone shares the rewards list with the original, since MemberwiseClone copies
        /// references.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
