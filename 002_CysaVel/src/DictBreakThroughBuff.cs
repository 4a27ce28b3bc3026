/*
 * Loads break_through_buff.txt into a dictionary of buff rows keyed by id. Load fixes up the
 * directory path, remembers the callback and passes DoParse to a DictFileReader. DoParse reads ten
 * columns per row in fixed order, keeps the first row for each id, and then reports the file name
 * through the callback. GetModel and Dict read the resulting m_dict.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 逢魔破数据 BUFF
/// </summary>
public class DictBreakThroughBuff
{
    /// <summary>
    /// Null until DoParse runs; each parse replaces it with a new dictionary rather than adding to
    /// the old one.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public DictBreakThroughBuff()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (null == m_dict)
        {
            Debug.LogError("DictBreakThroughBuff m_dict Is Null");
            return null;
        }

        // An unknown id returns null without logging, unlike the unloaded case above.
        if (m_dict.ContainsKey(id))
            return m_dict[id];

        return null;
    }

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
        return "break_through_buff.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] fields = fileReader.ReadRow();
            // A null or zero-length row ends the table; a non-empty row with fewer than ten fields
            // throws when fields[9] is read.
            if (fields == null || fields.Length == 0)
                break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(fields[0]);
            model.star = DictTypeConvert.ParseInt(fields[1]);
            model.effectType = DictTypeConvert.ParseInt(fields[2]);
            model.effectWay = DictTypeConvert.ParseInt(fields[3]);
            model.attrId = DictTypeConvert.ParseInt(fields[4]);
            model.attrValueType = DictTypeConvert.ParseString(fields[5]);
            model.attrValue = DictTypeConvert.ParseDouble(fields[6]);
			model.desc = DictTypeConvert.ParseTextString(fields[7]);
            model.buffIcon = DictTypeConvert.ParseString(fields[8]);
            model.buffTxtIcon = DictTypeConvert.ParseString(fields[9]);
            // Duplicate ids keep the earlier row: with two rows of id 3, the second is logged as
            // Same Key = 3 and dropped.
            if (!m_dict.ContainsKey(model.id))
                m_dict.Add(model.id, model);
            else
                Debug.LogError("DictBreakThroughBuff Parse:Same Key = " + model.id);
        }

		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
    }

    [Serializable]
    public class Model : System.Object
    {
        public int id;
        public int star;
        public int effectType;
        public int effectWay;
        public int attrId;
        public string attrValueType;
        public double attrValue;
        public string desc;
        public string buffIcon;
        public string buffTxtIcon;

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
