/*
 * Loads the tongxuan_level_up_info.txt table into Model rows keyed by id and serves lookups either
 * by id or by the heroId, tongxuanId and levelSection trio. Load builds the file path and hands
 * DoParse to a DictFileReader. DoParse fills m_dict and then reports the file name through the
 * callback that Load stored. The trio lookup builds a second, string-keyed index from Dict on its
 * first call, so the table must be parsed before then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通玄属性表tongxuan_level_up_info
/// </summary>
public class DictTongxuanLevelUpInfo
{
    /// <summary>
    /// Set only by DoParse, so it stays null until a parse has run; GetModel checks for exactly
    /// that.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Returns null in two cases: before parsing, with an error log, and for an id not in the
    /// table.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTongxuanLevelUpInfo m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string fullName = path;
        // Adds a separator only when it is missing, so "Dict" and "Dict/" both become
        // "Dict/tongxuan_level_up_info.txt".
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "tongxuan_level_up_info.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // A null or empty row ends the table, and every other row must hold at least nine
            // columns, indexes 0 to 8.
            if (rowData == null) break;
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.heroId = DictTypeConvert.ParseInt(rowData[1]);
            model.tongxuanId = DictTypeConvert.ParseInt(rowData[2]);
            model.levelSection = DictTypeConvert.ParseInt(rowData[3]);
            model.levelUpObj = DictTypeConvert.ParseString(rowData[4]);
            model.upStepsObj = DictTypeConvert.ParseString(rowData[5]);
            model.attrType = DictTypeConvert.ParseInt(rowData[6]);
            model.valueType = DictTypeConvert.ParseString(rowData[7]);
            model.attrValue = DictTypeConvert.ParseDouble(rowData[8]);
            // On a repeated id the first row wins and the later ones are only logged.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictTongxuanLevelUpInfo Parse:Same Key = " + model.id);
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Maps the key from GetKey to its Model and stays null until the first trio lookup fills it.
    /// </summary>
    private Dictionary<string, Model> m_dictModel;

    public Model GetModel(int heroId, int tongxuanId, int levelSection)
    {
        if (m_dictModel == null)
        {
            InitCache();
        }
        string key = GetKey(heroId, tongxuanId, levelSection);
        if (m_dictModel.ContainsKey(key))
        {
            return m_dictModel[key];
        }
        return null;
    }

    /// <summary>
    /// Walks Dict.Values, so Dict must already be loaded. If two rows share a trio, the first one
    /// enumerated is kept and the rest are skipped with no log.
    /// </summary>
    private void InitCache()
    {
        m_dictModel = new Dictionary<string, Model>();
        foreach (Model tmpModel in Dict.Values)
        {
            string key = GetKey(tmpModel.heroId, tmpModel.tongxuanId, tmpModel.levelSection);
            if (!m_dictModel.ContainsKey(key))
            {
                m_dictModel.Add(key, tmpModel);
            }
        }
    }

    private string GetKey(int heroId, int tongxuanId, int levelSection)
    {
        // For heroId 1001, tongxuanId 3 and levelSection 2, the key is
        // "heroId=1001&tongxuanId=3&levelSection=2".
        return "heroId=" + heroId + "&tongxuanId=" + tongxuanId + "&levelSection=" + levelSection;
    }

		[Serializable]
    public class Model
    {
        public int id;
			
        public int heroId;
			
        public int tongxuanId;
			
        public int levelSection;
			
        public string levelUpObj;
			
        public string upStepsObj;
			
        public int attrType;
			
        public string valueType;
			
        public double attrValue;
			
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
