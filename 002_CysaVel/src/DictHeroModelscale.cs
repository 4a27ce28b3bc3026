/*
 * Loads per-hero model scale, position offset and rotation offset rows from hero_modelscale.txt
 * and serves them by id. Load builds the file path and hands DoParse to a DictFileReader. DoParse
 * turns each row into a Model, fills m_dict, and then reports the file name through the stored
 * callback. GetModel and Dict read m_dict, so they return data only after DoParse has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroModelscale
{
    [Serializable]
    public class Model
    {
        public int id;
        public int heroid;
        public int useType;
        public double scaleRate;
        public List<double> offsetPos;
        public List<double> offsetRotation;
        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the offsetPos and offsetRotation lists
        /// with the original.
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
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroModelscale m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    /// <summary>
    /// A slash is appended only when it is missing, so "Data" and "Data/" both give
    /// "Data/hero_modelscale.txt". The callback is stored first so that DoParse can call it.
    /// DoParse is passed as the reader's parse delegate, and the reader instance itself is not
    /// kept.
    /// </summary>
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
        return "hero_modelscale.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table, and columns 0 to 5 are read by fixed position.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.heroid = DictTypeConvert.ParseInt(strArr[1]);
            model.useType = DictTypeConvert.ParseInt(strArr[2]);
            model.scaleRate = DictTypeConvert.ParseDouble(strArr[3]);
            model.offsetPos = DictTypeConvert.ParseArrayDouble(strArr[4]);
            model.offsetRotation = DictTypeConvert.ParseArrayDouble(strArr[5]);
            // On a repeated id the first row is kept, and the later one is logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroModelscale Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
