/*
 * Loads hero_skill_release_buff.txt, one buff definition per row, into a map keyed by buff id.
 * Load passes DoParse to a DictFileReader. DoParse reads 28 columns per row, keeps the first row
 * for each id, then invokes the stored callback with the file name. GetExtendParamsByID turns each
 * buff's extendParam strings into a name-to-value dictionary. It builds that cache for every buff
 * at once on its first call, so the table must be parsed before then.
 */
using CysaVel;
using Battle.Engine;
using System.Collections.Generic;
using System;
using UnityEngine;

public class DictHeroSkillReleaseBuff
{
    public DictHeroSkillReleaseBuff() { }

    [Serializable]
    public class Model
    {
        public int id;
        public string buffName;
        public int buffClass;
        public int replaceType;
        public int benefitType;
        public List<int> clearTypes;
        public double defaultTime;
        public double growUpTime;
        public double initDelay;
        public double space;
        public int count;
        public int factorType;
        public int effectCareer;
        public double defaultFactor;
        public double growUpfactor;
        public string ValType;
        public int transformPropId;
        public double transformFactor;
        public double transformGrowUp;
        public List<string> extendParam;
        public int targetType;
        public double haloEffectRadio;
        public int maxLayerCount;
        public int bufferPositionType;
        public string displayEffectUrl;
        public string worldName;
        public string buffIconName;
        public int buffType;

        /// <summary>
        /// Shallow copy: the clearTypes and extendParam lists are shared between the original and
        /// the clone.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }

    }
    /// <summary>
    /// Null until DoParse runs; GetModel relies on that to tell an unparsed table from an unknown
    /// id.
    /// </summary>
    private Dictionary<int, Model> m_dict;

    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkillReleaseBuff m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// The callback is stored before the reader is created. A path of "res" becomes
    /// "res/hero_skill_release_buff.txt" because the '/' is added only when missing.
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
        {
            filePath += "/";
        }
        filePath += GetFileName();
        DictFileReader fileReader = new DictFileReader(filePath, new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "hero_skill_release_buff.txt";
    }

    /////////////////////////////////////////
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            // Stops at a null or empty row. Each row needs 28 cells, mapped to the fields in
            // declaration order.
            string[] item = fileReader.ReadRow();
            if (item == null || item.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(item[0]);
            model.buffName = DictTypeConvert.ParseString(item[1]);
            model.buffClass = DictTypeConvert.ParseInt(item[2]);
            model.replaceType = DictTypeConvert.ParseInt(item[3]);
            model.benefitType = DictTypeConvert.ParseInt(item[4]);
            model.clearTypes = DictTypeConvert.ParseArrayInt(item[5]);
            model.defaultTime = DictTypeConvert.ParseDouble(item[6]);
            model.growUpTime = DictTypeConvert.ParseDouble(item[7]);
            model.initDelay = DictTypeConvert.ParseDouble(item[8]);
            model.space = DictTypeConvert.ParseDouble(item[9]);
            model.count = DictTypeConvert.ParseInt(item[10]);
            model.factorType = DictTypeConvert.ParseInt(item[11]);
            model.effectCareer = DictTypeConvert.ParseInt(item[12]);
            model.defaultFactor = DictTypeConvert.ParseDouble(item[13]);
            model.growUpfactor = DictTypeConvert.ParseDouble(item[14]);
            model.ValType = DictTypeConvert.ParseString(item[15]);
            model.transformPropId = DictTypeConvert.ParseInt(item[16]);
            model.transformFactor = DictTypeConvert.ParseDouble(item[17]);
            model.transformGrowUp = DictTypeConvert.ParseDouble(item[18]);
            model.extendParam = DictTypeConvert.ParseArrayString(item[19]);
            model.targetType = DictTypeConvert.ParseInt(item[20]);
            model.haloEffectRadio = DictTypeConvert.ParseDouble(item[21]);
            model.maxLayerCount = DictTypeConvert.ParseInt(item[22]);
            model.bufferPositionType = DictTypeConvert.ParseInt(item[23]);
            model.displayEffectUrl = DictTypeConvert.ParseString(item[24]);
            model.worldName = DictTypeConvert.ParseString(item[25]);
            model.buffIconName = DictTypeConvert.ParseString(item[26]);
            model.buffType = DictTypeConvert.ParseInt(item[27]);
            // The first row for an id wins; later duplicates are only logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroSkillReleaseBuff Parse:Same Key = " + model.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Extend parameters for each buff, keyed first by buff id and then by parameter name. Built
    /// once, on the first GetExtendParamsByID call.
    /// </summary>
    private Dictionary<int, Dictionary<string, string>> m_extend_param_caches;

    /// <summary>
    /// BUFF特有参数列表
    /// </summary>
    public Dictionary<string, string> GetExtendParamsByID(int buffID)
    {
        // Uses the indexer rather than a key check, so a buffID that is not in the table throws
        // KeyNotFoundException instead of returning null.
        if (m_extend_param_caches == null)
        {
            InitCache();
        }
        return m_extend_param_caches[buffID];
    }


    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitCache()
    {
        // Each row in Dict gets its own inner dictionary before its parameters are added.
        m_extend_param_caches = new Dictionary<int, Dictionary<string, string>>();
        foreach (KeyValuePair<int, DictHeroSkillReleaseBuff.Model> item in Dict)
        {
            m_extend_param_caches[item.Key] = new Dictionary<string, string>();
            foreach (string str in item.Value.extendParam)
            {
                // Each entry is split on ':' and the first two pieces become name and value, so
                // "range:3.5" maps "range" to "3.5". A later entry with the same name overwrites
                // the earlier one.
                string[] param = CommonUtil.GetSplitString(str, ':');
                m_extend_param_caches[item.Key][param[0]] = param[1];
            }
        }
    }
}
