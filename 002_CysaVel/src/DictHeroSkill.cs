/*
 * Loads hero skill rows from hero_skill.txt into m_dict, keyed by skill id. Each row has 44
 * columns covering ownership, level and star limits, timings, animation and audio names, costs and
 * effect ids. Load and DoParse fill the table and call the stored callback with the file name.
 * InitCache groups skills by heroId, and GetList_heroId, GetAttack_heroId and
 * GetSkill_heroId_skillIds read or filter those per-hero lists. GetLinkSkill finds the skills that
 * share a concludeSkillId with a given skill, keys them by comboSeq, and caches each answer per
 * skill id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkill
{
    [Serializable]
    public class Model
    {
        public int id;
        public int type;
        public int kind;
        public int weight;
        public int heroId;
        public string skillName;
        public string skillDesc;
        public List<string> attrId;
        public List<double> skillDescBaseValue;
        public List<double> skillDescGrowValue;
        public int skillIndex;
        public int strengthenSkillId;
        public int heroLevelLimit;
        public int heroStarLimit;
        public int preSkillId;
        public int preSkillLevel;
        public double animationTime;
        public string animationName;
        public double cdTime;
        public double beforceTime;
        public string beforeAnimationName;
        public double afterTime;
        public string afterAnimationName;
        public int concludeSkillId;
        public int comboSeq;
        public double startInsertTime;
        public double endInstertTime;
        public int activeTriggerSkillID;
        public string armsAnimName;
        public string iconName;
        public string audioName;
        public int directionType;
        public double startCDTime;
        public double releaseRange;
        public int releaseNeedTarget;
        public double mpChange;
        public double angerChange;
        public List<int> camAnimId;
        public List<int> skillEffectId;
        public double guideTime;
        public List<string> addParams;
        public List<string> pvpParams;
        public int isShowEarlyEffect;
        public double lowerHP;
        /// <summary>
        /// This is a shallow copy, so list fields such as attrId, camAnimId, skillEffectId,
        /// addParams and pvpParams stay shared between the clone and the original.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkill m_dict Is Null");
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
        return "hero_skill.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        do
        {
            // Parsing stops at the first null or empty row, and every other row must supply
            // indexes 0 to 43.
            string[] strArr = fileReader.ReadRow();
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.type = DictTypeConvert.ParseInt(strArr[1]);
            model.kind = DictTypeConvert.ParseInt(strArr[2]);
            model.weight = DictTypeConvert.ParseInt(strArr[3]);
            model.heroId = DictTypeConvert.ParseInt(strArr[4]);
            model.skillName = DictTypeConvert.ParseTextString(strArr[5]);
            model.skillDesc = DictTypeConvert.ParseTextString(strArr[6]);
            // attrId is parsed as a list of text strings, unlike camAnimId and skillEffectId,
            // which are parsed as int lists.
            model.attrId = DictTypeConvert.ParseArrayTextString(strArr[7]);
            model.skillDescBaseValue = DictTypeConvert.ParseArrayDouble(strArr[8]);
            model.skillDescGrowValue = DictTypeConvert.ParseArrayDouble(strArr[9]);
            model.skillIndex = DictTypeConvert.ParseInt(strArr[10]);
            model.strengthenSkillId = DictTypeConvert.ParseInt(strArr[11]);
            model.heroLevelLimit = DictTypeConvert.ParseInt(strArr[12]);
            model.heroStarLimit = DictTypeConvert.ParseInt(strArr[13]);
            model.preSkillId = DictTypeConvert.ParseInt(strArr[14]);
            model.preSkillLevel = DictTypeConvert.ParseInt(strArr[15]);
            model.animationTime = DictTypeConvert.ParseDouble(strArr[16]);
            model.animationName = DictTypeConvert.ParseString(strArr[17]);
            model.cdTime = DictTypeConvert.ParseDouble(strArr[18]);
            model.beforceTime = DictTypeConvert.ParseDouble(strArr[19]);
            model.beforeAnimationName = DictTypeConvert.ParseString(strArr[20]);
            model.afterTime = DictTypeConvert.ParseDouble(strArr[21]);
            model.afterAnimationName = DictTypeConvert.ParseString(strArr[22]);
            model.concludeSkillId = DictTypeConvert.ParseInt(strArr[23]);
            model.comboSeq = DictTypeConvert.ParseInt(strArr[24]);
            model.startInsertTime = DictTypeConvert.ParseDouble(strArr[25]);
            model.endInstertTime = DictTypeConvert.ParseDouble(strArr[26]);
            model.activeTriggerSkillID = DictTypeConvert.ParseInt(strArr[27]);
            model.armsAnimName = DictTypeConvert.ParseString(strArr[28]);
            model.iconName = DictTypeConvert.ParseString(strArr[29]);
            model.audioName = DictTypeConvert.ParseString(strArr[30]);
            model.directionType = DictTypeConvert.ParseInt(strArr[31]);
            model.startCDTime = DictTypeConvert.ParseDouble(strArr[32]);
            model.releaseRange = DictTypeConvert.ParseDouble(strArr[33]);
            model.releaseNeedTarget = DictTypeConvert.ParseInt(strArr[34]);
            model.mpChange = DictTypeConvert.ParseDouble(strArr[35]);
            model.angerChange = DictTypeConvert.ParseDouble(strArr[36]);
            model.camAnimId = DictTypeConvert.ParseArrayInt(strArr[37]);
            model.skillEffectId = DictTypeConvert.ParseArrayInt(strArr[38]);
            model.guideTime = DictTypeConvert.ParseDouble(strArr[39]);
            model.addParams = DictTypeConvert.ParseArrayString(strArr[40]);
            model.pvpParams = DictTypeConvert.ParseArrayString(strArr[41]);
            model.isShowEarlyEffect = DictTypeConvert.ParseInt(strArr[42]);
            model.lowerHP = DictTypeConvert.ParseDouble(strArr[43]);
            // Duplicate skill ids keep the first row, and the later row is logged and skipped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroSkill Parse:Same Key = " + model.id);
            }
        }
        while (true);
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Maps heroId to that hero's skills in Dict iteration order. InitCache fills it on the first
    /// lookup from any of the three hero queries.
    /// </summary>
    private Dictionary<int, List<Model>> m_cache_dict;
    /// <summary>
    /// Returns the cached list itself, so any changes a caller makes persist. An unknown heroId
    /// yields a fresh empty list that is not cached.
    /// </summary>
    public List<Model> GetList_heroId(int heroId)
    {
        if (m_cache_dict == null)
        {
            InitCache();
        }
        if (m_cache_dict.ContainsKey(heroId))
        {
            return m_cache_dict[heroId];
        }
        return new List<Model>();
    }
    /// <summary>
    /// Matches "attack" anywhere in animationName, ignoring case through ToLower, so "Attack01" and
    /// "heavy_attack" both qualify. Every skill of this hero must have a non-null animationName.
    /// </summary>
    public List<Model> GetAttack_heroId(int heroId)
    {
        if (m_cache_dict == null)
        {
            InitCache();
        }
        List<Model> data = new List<Model>();
        if (m_cache_dict.ContainsKey(heroId))
        {
            List<Model> heroSkillList = m_cache_dict[heroId];
            foreach (var item in heroSkillList)
            {
                if (item.animationName.ToLower().Contains("attack"))
                {
                    data.Add(item);
                }
            }
        }
        return data;
    }
    /// <summary>
    /// Keeps this hero's skills whose id appears in skillIds, in the cached list's order rather
    /// than the order of skillIds. Ids that belong to other heroes are ignored.
    /// </summary>
    public List<Model> GetSkill_heroId_skillIds(int heroId, List<int> skillIds)
    {
        if (m_cache_dict == null)
        {
            InitCache();
        }
        List<Model> data = new List<Model>();
        if (m_cache_dict.ContainsKey(heroId))
        {
            List<Model> heroSkillList = m_cache_dict[heroId];
            foreach (var item in heroSkillList)
            {
                if (skillIds.Contains(item.id))
                {
                    data.Add(item);
                }
            }
        }
        return data;
    }

    /// <summary>
    /// Rebuilds the grouping from the current Dict on every call, so calling it after a reload
    /// refreshes the hero lists. The three hero queries call it only while the cache is null.
    /// </summary>
    public void InitCache()
    {
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (Model item in Dict.Values)
        {
            if (!m_cache_dict.ContainsKey(item.heroId))
            {
                m_cache_dict[item.heroId] = new List<Model>();
            }
            m_cache_dict[item.heroId].Add(item);
        }
    }
    /// <summary>
    /// Maps each requested skill id to its comboSeq-to-skill-id map. GetLinkSkill fills it lazily,
    /// and nothing clears it on reload.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> m_LinkSkillDic;
    /// <summary>
    /// Returns null for a passive skill. Otherwise it collects every non-passive skill with the
    /// same concludeSkillId, including skillId itself; if two skills share a comboSeq, the one met
    /// first in Dict wins. For example, skills 101 (seq 1) and 102 (seq 2), both with
    /// concludeSkillId 100, give {1:101, 2:102} for either id.
    /// </summary>
    public Dictionary<int, int> GetLinkSkill(int skillId)
    {
        // The passive check runs before the cache lookup, so passive skills are never cached.
        // skillId must exist in Dict, because the GetModel result is used directly.
        if (GetModel(skillId).kind == (int)CysaVel.SkillKindEnum.PassiveSkill)
        {
            return null;
        }
        if (m_LinkSkillDic == null)
        {
            m_LinkSkillDic = new Dictionary<int, Dictionary<int, int>>();
        }
        if (m_LinkSkillDic.ContainsKey(skillId))
        {
            return m_LinkSkillDic[skillId];
        }
        Dictionary<int, int> data = new Dictionary<int, int>();
        foreach (var item in Dict.Values)
        {
            if (item.kind == (int)CysaVel.SkillKindEnum.PassiveSkill)
            {
                continue;
            }
            if (Dict[skillId].concludeSkillId == item.concludeSkillId && !data.ContainsKey(item.comboSeq))
            {
                data.Add(item.comboSeq, item.id);
            }
        }
        m_LinkSkillDic.Add(skillId, data);
        return data;
    }
}
