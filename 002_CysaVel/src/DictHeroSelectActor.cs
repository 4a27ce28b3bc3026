/*
 * Loads hero selection rows from hero_select_actor.txt into m_dict, keyed by heroId. Each row
 * holds a sort value, module and icon names, UI text and five integer stats. Load appends the file
 * name to the given directory and passes DoParse to a DictFileReader. DoParse fills a new m_dict
 * and then calls the stored callback with the file name, after which GetModel serves single rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSelectActor
{
    [Serializable]
    public class Model
    {
        public int heroId;
        public int sort;
        public string moduleName;
        public string iconImg;
        public string uiDesc;
        public string uiNameText;
        public int singleAtt;
        public int attSpeed;
        public int defence;
        public int groupAtt;
        public int help;
        /// <summary>
        /// This is a shallow copy, but every field here is a value type or a string, so a clone can
        /// be changed without touching the stored row.
        /// </summary>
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
    /// Before DoParse has run, this logs an error and returns null. An unknown heroId returns null
    /// without logging.
    /// </summary>
    public Model GetModel(int heroId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSelectActor m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(heroId))
        {
            return m_dict[heroId];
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
        return "hero_select_actor.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            // Reading stops at the first null or empty row, and each other row must supply indexes
            // 0 to 10.
            string[] strArr = fileReader.ReadRow();
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.heroId = DictTypeConvert.ParseInt(strArr[0]);
            model.sort = DictTypeConvert.ParseInt(strArr[1]);
            model.moduleName = DictTypeConvert.ParseString(strArr[2]);
            model.iconImg = DictTypeConvert.ParseString(strArr[3]);
            // Only uiDesc goes through ParseTextString; uiNameText and the other text columns use
            // ParseString.
            model.uiDesc = DictTypeConvert.ParseTextString(strArr[4]);
            model.uiNameText = DictTypeConvert.ParseString(strArr[5]);
            model.singleAtt = DictTypeConvert.ParseInt(strArr[6]);
            model.attSpeed = DictTypeConvert.ParseInt(strArr[7]);
            model.defence = DictTypeConvert.ParseInt(strArr[8]);
            model.groupAtt = DictTypeConvert.ParseInt(strArr[9]);
            model.help = DictTypeConvert.ParseInt(strArr[10]);
            // A repeated heroId keeps the first row's data and logs the later one.
            if (!m_dict.ContainsKey(model.heroId))
            {
                m_dict.Add(model.heroId, model);
            }
            else
            {
                Debug.LogError("DictHeroSelectActor Parse:Same Key = " + model.heroId);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
