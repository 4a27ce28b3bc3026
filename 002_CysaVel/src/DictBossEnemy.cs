/*
 * Reads boss_enemy.txt into a dictionary of Model rows keyed by id and serves lookups by id. Load
 * stores the callback, builds the path and gives DoParse to a DictFileReader. DoParse rebuilds
 * m_dict from scratch, stops at the first null or empty row, and then calls the stored callback
 * with the file name. Until that parse runs m_dict is null, so GetModel logs and returns null and
 * Dict returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class DictBossEnemy
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBossEnemy()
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
            Debug.LogError("DictBossEnemy m_dict Is Null");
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
        return "boss_enemy.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            // Each row needs at least five fields; a shorter non-empty row makes fields[4] throw
            // IndexOutOfRangeException.
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.sceneEnemyId = DictTypeConvert.ParseInt(fields[1]);
            model.positionIds = DictTypeConvert.ParseArrayInt(fields[2]);
            model.rewards = DictTypeConvert.ParseArrayInt(fields[3]);
            model.sortid = DictTypeConvert.ParseInt(fields[4]);
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBossEnemy Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public int sceneEnemyId;
        public List<int> positionIds;
        public List<int> rewards;
        public int sortid;

        /// <summary>
        /// MemberwiseClone copies field values only, so a clone shares the positionIds and rewards
        /// lists with the original, and changes to either list show in both.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
