/*
 * Loads hero quality rows from hero_quality.txt into a dictionary keyed by heroQualityId. Each row
 * holds a quality's name, upgrade gold cost, level limit and growth rates. Load joins the
 * directory and file name and passes DoParse to a DictFileReader. DoParse rebuilds m_dict from
 * scratch and calls the stored callback with the file name once the rows run out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroQuality
{
    [Serializable]
    public class Model
    {
        public int heroQualityId;
        public string qualityName;
        public int qualityUpGold;
        public int qualityUpLvlLimit;
        public double growUpRate;
        public double baseGrowRate;
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }
    /// <summary>
    /// Returns null in two cases: before any parse, when it also logs an error, and for an unknown
    /// id. Callers must therefore check the result.
    /// </summary>
    public Model GetModel(int heroQualityId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroQuality m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(heroQualityId))
        {
            return m_dict[heroQualityId];
        }
        return null;
    }
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
        {
            filePath += "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }
    public string GetFileName()
    {
        return "hero_quality.txt";
    }
    /// <summary>
    /// Assigning a new dictionary means a second parse discards every row from the previous one
    /// rather than merging with it.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            // Reading stops at the first null or empty row, and each other row must supply indexes
            // 0 to 5.
            string[] strArr = fileReader.ReadRow();
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.heroQualityId = DictTypeConvert.ParseInt(strArr[0]);
            model.qualityName = DictTypeConvert.ParseString(strArr[1]);
            model.qualityUpGold = DictTypeConvert.ParseInt(strArr[2]);
            model.qualityUpLvlLimit = DictTypeConvert.ParseInt(strArr[3]);
            model.growUpRate = DictTypeConvert.ParseDouble(strArr[4]);
            model.baseGrowRate = DictTypeConvert.ParseDouble(strArr[5]);
            // Duplicate ids keep the first row, and later ones only produce a logged error.
            if (!m_dict.ContainsKey(model.heroQualityId))
            {
                m_dict.Add(model.heroQualityId, model);
            }
            else
            {
                Debug.LogError("DictHeroQuality Parse:Same Key = " + model.heroQualityId);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
