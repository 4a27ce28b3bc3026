/*
 * Loads ultra_skill_camera.txt into Model rows keyed by id, each with a skillId and three timing
 * or offset values, and serves them by id or grouped by skillId. Load builds the path and gives
 * DoParse to a DictFileReader. DoParse fills m_dict and then calls the stored callback with the
 * file name. GetModelBySkillId groups m_dict into m_caches once, on its first call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictUltraSkillCamera
{
    private Dictionary<int, Model> m_dict;

    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Logs and returns null before parsing; an id not present gives null without a log.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictUltraSkillCamera m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string fullName = path;
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "ultra_skill_camera.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // Parsing stops at a null or empty row, and each other row must have at least five
            // columns.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.skillId = DictTypeConvert.ParseInt(rowData[1]);
            model.time1 = DictTypeConvert.ParseDouble(rowData[2]);
            model.zOffset1 = DictTypeConvert.ParseDouble(rowData[3]);
            model.speed = DictTypeConvert.ParseDouble(rowData[4]);
            // Duplicate ids keep the first row and log the rest.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictUltraSkillCamera Parse:Same Key = " + model.id);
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
			
        public int skillId;
			
        public double time1;
			
        public double zOffset1;
			
        public double speed;
			
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    /// <summary>
    /// Groups rows by skillId and stays null until the first GetModelBySkillId call builds it from
    /// m_dict.
    /// </summary>
    private Dictionary<int, List<Model>> m_caches;

    /// <summary>
    /// Three rows with skillId 500 end up in one list of three, in the order m_dict enumerates
    /// them. The list returned is the cached one, so adding to or removing from it changes later
    /// results for that skillId.
    /// </summary>
    public List<Model> GetModelBySkillId(int skillId)
    {
        if (m_caches == null)
        {
            m_caches = new Dictionary<int, List<Model>>();
            foreach (Model model in m_dict.Values)
            {
                if (!m_caches.ContainsKey(model.skillId))
                {
                    m_caches.Add(model.skillId, new List<Model>());
                }
                m_caches[model.skillId].Add(model);
            }

        }
        if (m_caches.ContainsKey(skillId))
        {
            return m_caches[skillId];
        }
        // An unknown skillId gets a fresh empty list that is not stored in the cache.
        return new List<Model>();
    }
}
