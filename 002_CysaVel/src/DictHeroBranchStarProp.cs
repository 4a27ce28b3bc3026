using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero_branch_star_prop.txt keyed by id: one attribute that a branch star adds,
/// as an absolute ("a") or percent value. GetList gathers the rows of one branch star.
/// </summary>
public class DictHeroBranchStarProp
{
    [Serializable]
    public class Model
    {
        public int id;
        public int branchStarId;
        public int attrType;
        public double attrValue;
        public string valueType;
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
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
        return "hero_branch_star_prop.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs 5 cells.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.branchStarId = DictTypeConvert.ParseInt(strArr[1]);
            model.attrType = DictTypeConvert.ParseInt(strArr[2]);
            model.attrValue = DictTypeConvert.ParseDouble(strArr[3]);
            model.valueType = DictTypeConvert.ParseString(strArr[4]);
            // Duplicate keys keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroBranchStarProp Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
    /// <summary>
    /// Per-instance cache, filled lazily and never cleared. Needs Dict loaded; a branch star with
    /// no rows gets an empty list, which is cached too.
    /// </summary>
    private Dictionary<int, List<Model>> m_branchStarId_dict;
    public List<Model> GetList(int branchStarId)
    {
        if (m_branchStarId_dict == null)
        {
            m_branchStarId_dict = new Dictionary<int, List<Model>>();
        }
        if (m_branchStarId_dict.ContainsKey(branchStarId))
        {
            return m_branchStarId_dict[branchStarId];
        }
        List<Model> data = new List<Model>();
        foreach (Model item in m_dict.Values)
        {
            if (item.branchStarId == branchStarId)
            {
                data.Add(item);
            }
        }
        m_branchStarId_dict.Add(branchStarId, data);
        return data;
    }
}
