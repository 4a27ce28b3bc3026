using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero_gather_attri.txt keyed by id. Nothing reads its other columns yet, so
/// only the id is kept.
/// </summary>
public class DictHeroGatherAttri
{
    [Serializable]
    public class Model
    {
        public int id;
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
        return "hero_gather_attri.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs its id cell.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            // Duplicate keys keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroGatherAttri Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
