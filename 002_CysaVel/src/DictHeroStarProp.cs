/*
 * Loads the hero star property table into m_dict keyed by keyId; each row holds a star level and
 * two double rates. Load builds the file path and passes DoParse to a DictFileReader. DoParse
 * fills the dictionary, then calls the stored callback with the file name, and GetModel reads the
 * result.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroStarProp
{
    [System.Serializable]
    public class Model
    {
        public int keyId;
        public int star;
        public double growUpRate;
        public double baseGrowRate;

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }

    /// <summary>
    /// A null result means either the table is not parsed yet, which is logged, or keyId is
    /// unknown.
    /// </summary>
    public Model GetModel(int keyId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroStarProp m_dict Is Null");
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
        // A slash is added only when missing, so "Cfg" and "Cfg/" give the same path.
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();

        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "hero_star_prop.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // A null or empty row ends parsing. Other rows need four columns: ints at indices 0-1
            // and doubles at 2-3.
            if (rowData == null ||
                rowData.Length == 0)
                break;

            Model model = new Model();
            model.keyId = DictTypeConvert.ParseInt(rowData[0]);
            model.star = DictTypeConvert.ParseInt(rowData[1]);
            model.growUpRate = DictTypeConvert.ParseDouble(rowData[2]);
            model.baseGrowRate = DictTypeConvert.ParseDouble(rowData[3]);

            // The first row per keyId wins; repeats are logged and dropped.
            if (!m_dict.ContainsKey(model.keyId))
                m_dict.Add(model.keyId, model);
            else
                Debug.LogError("DictHeroStarProp Parse:Same Key = " + model.keyId);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }
}
