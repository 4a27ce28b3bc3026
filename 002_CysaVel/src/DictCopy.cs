/*
 * Holds the copy table from copy.txt. Load builds the file path, stores the callback and hands
 * DoParse to a DictFileReader. DoParse turns each row into a Model keyed by copyid and then
 * reports the file name through the stored callback. GetModel and Dict read the parsed table, and
 * GetCopysInChapter groups rows by chapterId in a cache built the first time it is called. Until
 * DoParse has run, m_dict is null, so GetModel logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCopy
{
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Null until DoParse runs; each DoParse run replaces it with a new dictionary instead of
    /// merging into the old one.
    /// </summary>
    Dictionary<int, Model> m_dict = null;
    /// <summary>
    /// Set by Load and called with GetFileName() after DoParse has read every row; when it is null,
    /// no notification is sent.
    /// </summary>
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;

    public DictCopy() { }

    /// <summary>
    /// Returns null in two cases: the table has not been parsed yet, which also logs an error, or
    /// copyid is absent. Callers cannot tell the two apart from the result alone.
    /// </summary>
    public Model GetModel(int copyid)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCopy m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(copyid))
        {
            return m_dict[copyid];
        }
        return null;
    }

    /// <summary>
    /// A slash is appended only when it is missing, so "Data" and "Data/" both give
    /// "Data/copy.txt". The reader is not kept; the table is filled only when the reader calls
    /// DoParse with itself.
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string actualPath = path;
        if (!actualPath.EndsWith("/"))
        {
            actualPath = actualPath + "/";
        }
        actualPath = actualPath + GetFileName();
        DictFileReader fileReader = new DictFileReader(actualPath, DoParse);
    }

    public string GetFileName()
    {
        return "copy.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // A null or empty row ends the loop. Any other row must supply at least 29 fields
            // (indexes 0 to 28), or the indexing below throws.
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.copyid = DictTypeConvert.ParseInt(data[0]);
            model.chapterId = DictTypeConvert.ParseInt(data[1]);
            model.copy_senceID = DictTypeConvert.ParseInt(data[2]);
            model.scene_name = DictTypeConvert.ParseString(data[3]);
            model.name = DictTypeConvert.ParseTextString(data[4], null);
            model.title = DictTypeConvert.ParseTextString(data[5], null);
            model.desc = DictTypeConvert.ParseTextString(data[6], null);
            model.playDesc = DictTypeConvert.ParseTextString(data[7], null);
            model.order = DictTypeConvert.ParseInt(data[8]);
            model.playerLevelLimit = DictTypeConvert.ParseInt(data[9]);
            model.preCopyIdLimit = DictTypeConvert.ParseArrayInt(data[10]);
            model.preTaskIdsLimit = DictTypeConvert.ParseArrayInt(data[11]);
            model.heroId = DictTypeConvert.ParseInt(data[12]);
            model.recommendFight = DictTypeConvert.ParseInt(data[13]);
            model.costPower = DictTypeConvert.ParseInt(data[14]);
            model.maxFightCount = DictTypeConvert.ParseInt(data[15]);
            model.enemyTeam = DictTypeConvert.ParseArrayInt(data[16]);
            model.firstDropList = DictTypeConvert.ParseArrayInt(data[17]);
            model.commonDropList = DictTypeConvert.ParseArrayInt(data[18]);
            model.born_position_id = DictTypeConvert.ParseArrayInt(data[19]);
            model.path_position_id = DictTypeConvert.ParseArrayInt(data[20]);
            model.win_trigger_collectoin_id = DictTypeConvert.ParseInt(data[21]);
            model.lose_trigger_collectoin_id = DictTypeConvert.ParseInt(data[22]);
            model.lost_trigger_collectoin_id = DictTypeConvert.ParseInt(data[23]);
            model.strong_enemy_trigger = DictTypeConvert.ParseInt(data[24]);
            model.order_dead_triggers = DictTypeConvert.ParseArrayInt(data[25]);
            model.stat_type = DictTypeConvert.ParseArrayInt(data[26]);
            model.stat_param = DictTypeConvert.ParseArrayString(data[27]);
            model.other = DictTypeConvert.ParseInt(data[28]);
            // When copyid repeats, the first row stays in the table and later rows are only
            // logged.
            if (!m_dict.ContainsKey(model.copyid))
            {
                m_dict.Add(model.copyid, model);
            }
            else
            {
                Debug.LogError("DictCopy Parse:Same Key = " + model.copyid);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Maps each chapter id to its copies sorted by order. It is built once, on the first call,
    /// from m_dict and then reused, so DoParse must have run before that first call.
    /// </summary>
    Dictionary<int, List<Model>> m_ChapterMissions;
    public List<Model> GetCopysInChapter(int chapterId)
    {
        if (null == m_ChapterMissions)
        {
            m_ChapterMissions = new Dictionary<int, List<Model>>();
            foreach (var model in m_dict.Values)
            {
                if (!m_ChapterMissions.ContainsKey(model.chapterId)) m_ChapterMissions.Add(model.chapterId, new List<Model>());
                m_ChapterMissions[model.chapterId].Add(model);
            }
            foreach (var missions in m_ChapterMissions.Values)
            {
                // Sorts ascending by order: orders 3, 1, 2 come out as 1, 2, 3.
                missions.Sort((Model model1, Model model2) =>
                {
                    return model1.order - model2.order;
                });
            }
        }
        // An unknown chapter gets a new empty list that is not cached. A known chapter returns the
        // cached list itself, so any change a caller makes to it shows up on later calls.
        return m_ChapterMissions.ContainsKey(chapterId) ? m_ChapterMissions[chapterId] : (new List<Model>());
    }

    /// <summary>
    /// One row of copy.txt, with the fields filled from columns 0 to 28 in declaration order.
    /// </summary>
    [Serializable]
    public class Model
    {
        public int copyid;
        public int chapterId;
        public int copy_senceID;
        public string scene_name;
        public string name;
        public string title;
        public string desc;
        public string playDesc;
        public int order;
        public int playerLevelLimit;
        public List<int> preCopyIdLimit;
        public List<int> preTaskIdsLimit;
        public int heroId;
        public int recommendFight;
        public int costPower;
        public int maxFightCount;
        public List<int> enemyTeam;
        public List<int> firstDropList;
        public List<int> commonDropList;
        public List<int> born_position_id;
        public List<int> path_position_id;
        public int win_trigger_collectoin_id;
        public int lose_trigger_collectoin_id;
        public int lost_trigger_collectoin_id;
        public int strong_enemy_trigger;
        public List<int> order_dead_triggers;
        public List<int> stat_type;
        public List<string> stat_param;
        public int other;
        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares its List fields with the original; only
        /// the ints and string references are copied separately.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
