/*
 * Loads talisman_attr_reset_target.txt into a lookup of rows keyed by id, each holding an
 * attribute id and a description. Load builds the path and gives DoParse to a DictFileReader;
 * DoParse fills m_dict and then reports the file name to the stored callback. GetModel reads
 * m_dict, so it returns rows only after that parse.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 法宝附魂重置目标
/// </summary>
public class DictTalismanAttrResetTarget
{
    private Dictionary<int,DictTalismanAttrResetTarget.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictTalismanAttrResetTarget() {
    }

    public Dictionary<int,DictTalismanAttrResetTarget.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Returns null when the table is not parsed, with an error logged, or when the id is unknown,
    /// silently.
    /// </summary>
    public DictTalismanAttrResetTarget.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictTalismanAttrResetTarget m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The slash is added only when missing, so both "Dict" and "Dict/" end in
    /// "/talisman_attr_reset_target.txt".
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string tmpPath = path;
        if(!tmpPath.EndsWith("/")){
            tmpPath += "/";
        }
        tmpPath += GetFileName();

        DictFileReader fileReader = new DictFileReader(tmpPath,new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "talisman_attr_reset_target.txt";
    }

    /// <summary>
    /// Each row needs at least three columns; the loop ends at the first null or empty row.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictTalismanAttrResetTarget.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictTalismanAttrResetTarget.Model model = new DictTalismanAttrResetTarget.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.attrId = DictTypeConvert.ParseInt(strArray[1]);
            model.description = DictTypeConvert.ParseString(strArray[2]);
            // On a repeated id the first row stays and the later one is only logged.
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictTalismanAttrResetTarget Parse:Same Key = " + model.id);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    [System.Serializable]
    public class Model{
        public int id;
        public int attrId;
        public string description;

        /// <summary>
        /// Shallow copy; its fields are numbers and a string.
        /// </summary>
        public virtual DictTalismanAttrResetTarget.Model Clone()
        {
            return base.MemberwiseClone () as DictTalismanAttrResetTarget.Model;
        }
    }
}
