/*
 * Loads hero quality goods rows from hero_quality_goods.txt into m_dict, keyed by keyId. Each row
 * names a goodsId and goodsNum for one combination of aptitude, qualityId, careerId and
 * equipLocation. Load and DoParse fill m_dict and then report the file name through the callback.
 * The three-argument GetModel groups rows by aptitude, quality and career: it scans Dict once per
 * combination and caches the result in a static dictionary under a string key built by
 * GetKey_Aptitude_QualityId_CareerId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroQualityGoods
{
    [Serializable]
    public class Model
    {
        public int keyId;
        public int aptitude;
        public int qualityId;
        public int careerId;
        public int equipLocation;
        public int goodsId;
        public int goodsNum;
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
    public Model GetModel(int keyId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroQualityGoods m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(keyId))
        {
            return m_dict[keyId];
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
        return "hero_quality_goods.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.keyId = DictTypeConvert.ParseInt(strArr[0]);
            model.aptitude = DictTypeConvert.ParseInt(strArr[1]);
            model.qualityId = DictTypeConvert.ParseInt(strArr[2]);
            model.careerId = DictTypeConvert.ParseInt(strArr[3]);
            model.equipLocation = DictTypeConvert.ParseInt(strArr[4]);
            model.goodsId = DictTypeConvert.ParseInt(strArr[5]);
            model.goodsNum = DictTypeConvert.ParseInt(strArr[6]);
            // A repeated keyId keeps the first row's data and logs the later one.
            if (!m_dict.ContainsKey(model.keyId))
            {
                m_dict.Add(model.keyId, model);
            }
            else
            {
                Debug.LogError("DictHeroQualityGoods Parse:Same Key = " + model.keyId);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// This field is static, so cached lists are shared by every instance and survive a reload. A
    /// list computed before a later DoParse still holds the earlier Model objects.
    /// </summary>
    private static Dictionary<string, List<Model>> m_aptitude_qualityId_careerId_dict;
    /// <summary>
    /// When no row matches, an empty list is returned and also cached. Callers get the cached list
    /// itself, so any changes they make show up in later calls with the same arguments. Dict must
    /// already be loaded.
    /// </summary>
    public List<Model> GetModel(int aptitude, int qualityId, int careerId)
    {
        if (m_aptitude_qualityId_careerId_dict == null)
        {
            m_aptitude_qualityId_careerId_dict = new Dictionary<string, List<Model>>();
        }
        string key = GetKey_Aptitude_QualityId_CareerId(aptitude, qualityId, careerId);
        if (m_aptitude_qualityId_careerId_dict.ContainsKey(key))
        {
            return m_aptitude_qualityId_careerId_dict[key];
        }
        List<Model> data = new List<Model>();
        foreach (Model item in Dict.Values)
        {
            if (item.aptitude == aptitude && item.qualityId == qualityId && item.careerId == careerId)
            {
                data.Add(item);
            }
        }
        m_aptitude_qualityId_careerId_dict.Add(key, data);
        return data;
    }
    /// <summary>
    /// For example, aptitude 3, qualityId 2 and careerId 1 give
    /// "aptitude=3&amp;qualityId=2&amp;carrerId=1". Each field has its own label and separator, so
    /// different triples cannot produce the same key.
    /// </summary>
    public string GetKey_Aptitude_QualityId_CareerId(int aptitude, int qualityId, int careerId)
    {
        return "aptitude=" + aptitude + "&qualityId=" + qualityId + "&carrerId=" + careerId;
    }
}
