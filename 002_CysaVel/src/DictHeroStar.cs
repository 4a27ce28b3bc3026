/*
 * Loads the hero star table keyed by keyId and answers two derived queries over its rows: the row
 * for an aptitude and star pair, and the highest star an aptitude reaches. Load passes DoParse to
 * a DictFileReader, and DoParse fills m_dict before calling the stored callback. On a cache miss,
 * both queries scan Dict linearly and memoize the answer in their own dictionary. So they need a
 * parsed table, and a later reload does not change answers already cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroStar
{
    [System.Serializable]
    public class Model
    {
	    public int keyId;
	    public int aptitude;
	    public int star;
	    public int levelLimit;
	    public int starUpGoodsNum;
	    public int starUpGoldNum;
	    public int returnGoodsNum;
	    public int replaceGoodsLimitNum;

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }

    /// <summary>
    /// Returns null with a logged error before parsing, and null without one for an unknown keyId.
    /// </summary>
    public Model GetModel(int keyId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroStar m_dict Is Null");
            return null;
        }
        else
        {
            if (m_dict.ContainsKey(keyId))
                return m_dict[keyId];

            return null;
        }
    }

    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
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
        return "hero_star.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            // A null or empty row ends parsing; every other row needs at least eight int columns.
            string[] rowData = fileReader.ReadRow();
            if (rowData == null ||
                rowData.Length == 0)
                break;

            Model model = new Model();
            model.keyId = DictTypeConvert.ParseInt(rowData[0]);
            model.aptitude = DictTypeConvert.ParseInt(rowData[1]);
            model.star = DictTypeConvert.ParseInt(rowData[2]);
            model.levelLimit = DictTypeConvert.ParseInt(rowData[3]);
            model.starUpGoodsNum = DictTypeConvert.ParseInt(rowData[4]);
            model.starUpGoldNum = DictTypeConvert.ParseInt(rowData[5]);
            model.returnGoodsNum = DictTypeConvert.ParseInt(rowData[6]);
            model.replaceGoodsLimitNum = DictTypeConvert.ParseInt(rowData[7]);

            // The first row per keyId is kept; duplicates are logged and skipped.
            if (!m_dict.ContainsKey(model.keyId))
                m_dict.Add(model.keyId, model);
            else
                Debug.LogError("DictHeroStar Parse:Same Key = " + model.keyId);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }

    /// <summary>
    /// Lookups are memoized including misses. A null result is stored too, so a pair absent from
    /// the table is scanned only once.
    /// </summary>
    Dictionary<string, Model> m_aptitude_star_dict = null;//键为GetKey_Aptitude_Star
    public Model GetModel(int aptitude, int star)
    {
        if (m_aptitude_star_dict == null)
            m_aptitude_star_dict = new Dictionary<string, Model>();

        string key = GetKey_Aptitude_Star(aptitude, star);
        if (m_aptitude_star_dict.ContainsKey(key))
            return m_aptitude_star_dict[key];

        Model retModel = null;
        foreach (var item in Dict.Values)
        {
            // If several rows share the pair, the first match met while enumerating Dict wins.
            if (item.aptitude == aptitude && item.star == star)
            {
                retModel = item;
                break;
            }
        }

        m_aptitude_star_dict.Add(key, retModel);
        return retModel;
    }

    string GetKey_Aptitude_Star(int aptitude, int star)
    {
        // For example, aptitude 3 and star 5 give "aptitude=3&star=5". The labels keep pairs such
        // as 1,23 and 12,3 from producing the same key.
        return "aptitude=" + aptitude + "&star=" + star;
    }

    Dictionary<int, int> m_aptitude_maxStar_dict = null;//键为资质Id，值为最大星级
    public int GetMaxStar(int aptitude)
    {
        if (m_aptitude_maxStar_dict == null)
            m_aptitude_maxStar_dict = new Dictionary<int, int>();
        if (m_aptitude_maxStar_dict.ContainsKey(aptitude))
            return m_aptitude_maxStar_dict[aptitude];

        // -1 is returned and cached when no row has this aptitude. For example, rows with stars 1,
        // 2 and 4 for aptitude 2 give 4.
        int retStar = -1;
        foreach (var item in Dict.Values)
        {
            if (item.aptitude == aptitude)
            {
                if (item.star > retStar)
                    retStar = item.star;
            }
        }

        m_aptitude_maxStar_dict.Add(aptitude, retStar);
        return retStar;
    }
}
