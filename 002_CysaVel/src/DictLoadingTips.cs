/*
 * Loads loading_tips.txt into an id-keyed table of tip strings and returns tips by id. Load builds
 * the path and hands DoParse to a DictFileReader. DoParse fills a new dictionary row by row and
 * then calls the stored callback with the file name.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictLoadingTips
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // ID,int,0,(1 , -1)
        public string content; // 提示内容,string,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictLoadingTips()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns null when nothing is loaded or the id is unknown.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictLoadingTips m_dict Is Null");
            return default(Model);
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }

        return default(Model);
    }


    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (filePath.EndsWith("/") == false)
        {
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "loading_tips.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            // Each row needs two columns. The tip text goes through ParseTextString.
            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.content = DictTypeConvert.ParseTextString(_cols[1]);
            // When an id repeats, the first tip is kept and later ones are only logged.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictLoadingTips Parse:Same Key = " + iModel.id);
            }
        }
        // Fires only after every row is stored. It passes the file name so that one shared
        // callback can tell the tables apart.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
