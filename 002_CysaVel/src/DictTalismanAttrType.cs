/*
 * Loads talisman_attr_type.txt into a lookup of attribute-type rows keyed by id. Load builds the
 * path and gives DoParse to a DictFileReader; DoParse fills m_dict and then reports the file name
 * to the stored callback. One column is parsed into a list of ints, and the others are single
 * values. GetModel reads m_dict, so it returns rows only after that parse.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 法宝附魂属性
/// </summary>
public class DictTalismanAttrType
{
    private Dictionary<int,DictTalismanAttrType.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictTalismanAttrType() {
    }

    public Dictionary<int,DictTalismanAttrType.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Null for an unparsed table (logged) or an unknown id (silent).
    /// </summary>
    public DictTalismanAttrType.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictTalismanAttrType m_dict Is Null");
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
    /// "Dict" and "Dict/" both give "Dict/talisman_attr_type.txt", since the slash is added only
    /// when missing.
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
        return "talisman_attr_type.txt";
    }

    /// <summary>
    /// Rows are read by position and need at least thirteen columns (0 to 12); parsing ends at the
    /// first null or empty row.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictTalismanAttrType.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictTalismanAttrType.Model model = new DictTalismanAttrType.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.name = DictTypeConvert.ParseString(strArray[1]);
            model.battleSkillId = DictTypeConvert.ParseInt(strArray[2]);
            model.randomNotEffect = DictTypeConvert.ParseInt(strArray[3]);
            model.canNeverMosun = DictTypeConvert.ParseInt(strArray[4]);
            model.canNotRepair = DictTypeConvert.ParseInt(strArray[5]);
            model.careerId = DictTypeConvert.ParseInt(strArray[6]);
            model.heroId = DictTypeConvert.ParseInt(strArray[7]);
            model.skillId = DictTypeConvert.ParseInt(strArray[8]);
            // Column 9 is parsed by ParseArrayInt into a List<int>, the only list-valued field in
            // this row.
            model.heroAttrId = DictTypeConvert.ParseArrayInt(strArray[9]);
            model.type = DictTypeConvert.ParseString(strArray[10]);
            model.talismanAttrType = DictTypeConvert.ParseInt(strArray[11]);
            model.power = DictTypeConvert.ParseInt(strArray[12]);
            // A repeated id keeps the first row and logs the later one.
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictTalismanAttrType Parse:Same Key = " + model.id);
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
        public string name;
        public int battleSkillId;
        public int randomNotEffect;
        public int canNeverMosun;
        public int canNotRepair;
        public int careerId;
        public int heroId;
        public int skillId;
        public List<int> heroAttrId;
        public string type;
        public int talismanAttrType;
        public int power;

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the heroAttrId list with the original,
        /// and editing that list changes both, while reassigning the field on the clone does not.
        /// </summary>
        public virtual DictTalismanAttrType.Model Clone()
        {
            return base.MemberwiseClone () as DictTalismanAttrType.Model;
        }
    }
}
