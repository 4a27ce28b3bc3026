/*
 * Loads union_copy_describe.txt into Model rows keyed by Id, each holding four text fields, and
 * serves them by Id. Load forms the path and gives DoParse to a DictFileReader. DoParse fills
 * m_dict from the rows and then calls the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 军团副本描述表
/// </summary>
public class DictUnionCopyDescribe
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
    /// Returns null with a log when nothing is parsed yet, and null without a log for an unknown
    /// Id.
    /// </summary>
    public Model GetModel(int Id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictUnionCopyDescribe m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(Id))
        {
            return m_dict[Id];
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
        return "union_copy_describe.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        // A new dictionary on each parse, so earlier rows are discarded.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or empty row ends the table, and every other row must have columns 0 to 4.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.Id = DictTypeConvert.ParseInt(rowData[0]);
            // All four description columns go through ParseTextString, while the Id column uses
            // ParseInt.
            model.topDes = DictTypeConvert.ParseTextString(rowData[1]);
            model.btmDes = DictTypeConvert.ParseTextString(rowData[2]);
            model.timeBrief = DictTypeConvert.ParseTextString(rowData[3]);
            model.contenBrief = DictTypeConvert.ParseTextString(rowData[4]);
            // The first row for an Id stays, and repeats are logged and skipped.
            if (!m_dict.ContainsKey(model.Id)) m_dict.Add(model.Id, model);
            else Debug.LogError("DictUnionCopyDescribe Parse:Same Key = " + model.Id);
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
		[Serializable]
    public class Model
    {
        public int Id;

        //---------副本上部详细介绍
        public string topDes;
        //---------副本下部详细介绍
        public string btmDes;
        //---------时间简单介绍
        public string timeBrief;
        //---------内容简单介绍
        public string contenBrief;

        /// <summary>
        /// Shallow copy of an int and four strings, which leaves the clone independent of the
        /// cached row.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
