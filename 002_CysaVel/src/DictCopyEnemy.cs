/*
 * Loads copy_enemy.txt into a dictionary of enemy Models keyed by id. Load builds the path, keeps
 * the callback and passes DoParse to a DictFileReader. DoParse reads rows until it gets a null or
 * empty one, then calls the saved callback with the file name. GetModel and Dict expose the
 * result, and both see null until parsing has happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCopyEnemy
{
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Null before the first parse; each DoParse run swaps in a new dictionary.
    /// </summary>
    Dictionary<int, Model> m_dict = null;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;

    public DictCopyEnemy() { }

    /// <summary>
    /// A null result means either the table is unparsed, which also logs an error, or the id is
    /// unknown.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCopyEnemy m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    /// <summary>
    /// A slash is added only when path lacks one, so "Cfg" becomes "Cfg/copy_enemy.txt". The
    /// callback stored here fires at the end of DoParse.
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
        return "copy_enemy.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] data = fileReader.ReadRow();
            // Every row before the terminating null or empty one needs at least 21 fields (indexes
            // 0 to 20), or the indexing below throws.
            if (data == null || data.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(data[0]);
            // copyid is only a column here; the dictionary key is id, so several enemies can share
            // one copyid.
            model.copyid = DictTypeConvert.ParseInt(data[1]);
            model.order = DictTypeConvert.ParseInt(data[2]);
            model.heroid = DictTypeConvert.ParseInt(data[3]);
            model.level = DictTypeConvert.ParseInt(data[4]);
            model.quality = DictTypeConvert.ParseInt(data[5]);
            model.star = DictTypeConvert.ParseInt(data[6]);
            model.name = DictTypeConvert.ParseTextString(data[7], null);
            model.monsterDecs = DictTypeConvert.ParseString(data[8]);
            model.commonMonsterSkillID = DictTypeConvert.ParseArrayInt(data[9]);
            model.commonMonsterID = DictTypeConvert.ParseInt(data[10]);
            model.partUnitIDs = DictTypeConvert.ParseArrayInt(data[11]);
            model.cbcIDs = DictTypeConvert.ParseArrayInt(data[12]);
            model.enter_positon_id = DictTypeConvert.ParseInt(data[13]);
            model.position_id = DictTypeConvert.ParseInt(data[14]);
            model.collide_type = DictTypeConvert.ParseArrayInt(data[15]);
            model.born_id = DictTypeConvert.ParseInt(data[16]);
            model.enemy_type = DictTypeConvert.ParseInt(data[17]);
            model.must_dead = DictTypeConvert.ParseInt(data[18]);
            model.friend_type = DictTypeConvert.ParseInt(data[19]);
            model.isShowEarlyEffect = DictTypeConvert.ParseInt(data[20]);
            // When an id repeats, the first row is kept and the rest are logged and skipped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictCopyEnemy Parse:Same Key = " + model.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    [Serializable]
    public class Model
    {
        public int id;
        public int copyid;
        public int order;
        public int heroid;
        public int level;
        public int quality;
        public int star;
        public string name;
        public string monsterDecs;
        public List<int> commonMonsterSkillID;
        public int commonMonsterID;
        public List<int> partUnitIDs;
        public List<int> cbcIDs;
        public int enter_positon_id;
        public int position_id;
        public List<int> collide_type;
        public int born_id;
        public int enemy_type;
        public int must_dead;
        public int friend_type;
        public int isShowEarlyEffect;

        /// <summary>
        /// This is a shallow copy, so List fields such as partUnitIDs and cbcIDs stay shared with
        /// the original.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
