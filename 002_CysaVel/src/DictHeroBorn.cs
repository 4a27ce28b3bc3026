using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero_born.txt keyed by id: how a hero enters the field, its clip, its timings
/// in seconds (wait, rise, fall), the rise height and the effects played with it.
/// </summary>
public class DictHeroBorn
{
    [Serializable]
    public class Model
    {
        public int id;
        public int born_type;
        public string born_anim_name;
        public float delay_Time;
        public float up_time;
        public float down_time;
        public float up_height;
        public List<int> effectResId;
        public float effect_delay_time;
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Returns null both before loading and for an unknown id, but logs only before loading.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroBorn m_dict Is Null");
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
        return "hero_born.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs 9 cells.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.born_type = DictTypeConvert.ParseInt(strArr[1]);
            model.born_anim_name = DictTypeConvert.ParseString(strArr[2]);
            model.delay_Time = (float)DictTypeConvert.ParseDouble(strArr[3]);
            model.up_time = (float)DictTypeConvert.ParseDouble(strArr[4]);
            model.down_time = (float)DictTypeConvert.ParseDouble(strArr[5]);
            model.up_height = (float)DictTypeConvert.ParseDouble(strArr[6]);
            model.effectResId = DictTypeConvert.ParseArrayInt(strArr[7]);
            model.effect_delay_time = (float)DictTypeConvert.ParseDouble(strArr[8]);
            // Duplicate keys keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroBorn Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
