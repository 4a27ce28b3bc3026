/*
 * Loads tongxuan_type.txt into id-keyed Model rows carrying a name and serves them by id. Load
 * prepares the full path and passes DoParse to a DictFileReader. DoParse builds the dictionary and
 * then calls the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通玄类型表tongxuan_type
/// </summary>
public class DictTongxuanType
{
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
    /// Yields null before any parse, with an error log, and null without a log for a missing id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTongxuanType m_dict Is Null");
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
        // "Data" becomes "Data/tongxuan_type.txt", and a path that already ends in "/" gets no
        // second slash.
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "tongxuan_type.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or zero-length row ends parsing, and each earlier row needs columns 0 and 1.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.name = DictTypeConvert.ParseTextString(rowData[1]);
            // A repeated id is logged and dropped, so the first row for an id stays.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictTongxuanType Parse:Same Key = " + model.id);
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
			
        public string name;
			
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
