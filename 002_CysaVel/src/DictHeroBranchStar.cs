using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero_branch_star.txt keyed by id: a branch star opens at a hero star level and
/// costs stones and gold to activate.
/// </summary>
public class DictHeroBranchStar
{
    [Serializable]
    public class Model
    {
        public int id;
        public int needStarLv;
        public int needStoneNum;
        public int needGoldNum;
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }
    /// <summary>
    /// Returns null both before loading and for an unknown id, but logs only before loading.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroBranchStar m_dict Is Null");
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
        return "hero_branch_star.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs 4 cells.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.needStarLv = DictTypeConvert.ParseInt(strArr[1]);
            model.needStoneNum = DictTypeConvert.ParseInt(strArr[2]);
            model.needGoldNum = DictTypeConvert.ParseInt(strArr[3]);
            // Duplicate keys keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroBranchStar Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
