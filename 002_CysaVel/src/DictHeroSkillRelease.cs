/*
 * Loads hero_skill_release.txt, whose rows hold per-skill release settings such as timing, buffs,
 * targeting, effect range, damage factors, audio and stop frames, into a map keyed by row id. Load
 * hands DoParse to a DictFileReader. DoParse parses 52 columns per row, drops repeated ids with an
 * error log and then calls the stored callback with the file name. GetList_skillId groups rows by
 * skillId through InitCache on first use. GetDataBySkillId filters that group by an int field it
 * reads through reflection, given the field's name.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;
using System.Reflection;

public class DictHeroSkillRelease
{
    [Serializable]
    public class Model
    {
        public int id;
        /// <summary>
        /// The grouping key for m_cache_dict; several rows can share one skill.
        /// </summary>
        public int skillId;
        public double releasetime;
        public double releaseEndtime;
        public List<string> pvpParams;
        public int shieldDamage;
        public int shakeId;
        public int addHitBuffRadio;
        public List<int> buffid;
        public List<int> ignoreBuffFactor;
        public List<int> summonID;
        public double forcePhyDie;
        public double liftForce;
        public int CauseSpeState;
        public int selfMoveType;
        public int targetMoveType;
        public string selfTtargetArge;
        public int puncture;
        public double duration;
        public double width;
        public double height;
        public double floatUpTime;
        public double floatingHeiht;
        public double floatingUpTime;
        public double delatyUpTime;
        public int directionType;
        public int projectID;
        public int terrainEffectId;
        public List<string> beHitAnimationName;
        public int selectTargetObjType;
        public int selectSecondTargetObjType;
        public int selectTargetStrategyType;
        public int SelectExclusiveStrategy;
        public double effectRangeOffsetDistance;
        public double effectRangeOffsetAngle;
        public int effectRangeType;
        public List<double> effectRangeParam;
        public double effectHeight;
        public int selectRandomCount;
        public int exportType;
        public double defaultFactorNumber;
        public double growUpFactorNumber;
        public double defaultNum;
        public double growUpNumber;
        public List<int> extraDamageBuffID;
        public double hpChanged;
        public string beHitAudio;
        public string attackAudio;
        public double stopFrameDelay;
        public double stopFrameTime;
        public int stopFrameType;
        public List<int> effectBattleType;

        /// <summary>
        /// Shallow copy: the clone shares every list, such as pvpParams, buffid and
        /// effectRangeParam, with the original, so a change to a list through either one shows in
        /// both.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    /// <summary>
    /// Assigned only in DoParse; null means the table has not been parsed yet.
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
            Debug.LogError("DictHeroSkillRelease m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        // The callback is stored before the reader starts, so DoParse finds it set. A '/' is added
        // only when path lacks one.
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
        return "hero_skill_release.txt";
    }

    /////////////////////////////////////////
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            // A null or empty row ends the table.
            string[] item = fileReader.ReadRow();
            if (item == null || item.Length == 0)
            {
                break;
            }
            Model model = new Model();
            // Columns are positional: cell 0 is id and cell 51 is effectBattleType. A row with
            // fewer than 52 cells throws IndexOutOfRangeException at its first missing cell.
            model.id = DictTypeConvert.ParseInt(item[0]);
            model.skillId = DictTypeConvert.ParseInt(item[1]);
            model.releasetime = DictTypeConvert.ParseDouble(item[2]);
            model.releaseEndtime = DictTypeConvert.ParseDouble(item[3]);
            model.pvpParams = DictTypeConvert.ParseArrayString(item[4]);
            model.shieldDamage = DictTypeConvert.ParseInt(item[5]);
            model.shakeId = DictTypeConvert.ParseInt(item[6]);
            model.addHitBuffRadio = DictTypeConvert.ParseInt(item[7]);
            model.buffid = DictTypeConvert.ParseArrayInt(item[8]);
            model.ignoreBuffFactor = DictTypeConvert.ParseArrayInt(item[9]);
            model.summonID = DictTypeConvert.ParseArrayInt(item[10]);
            model.forcePhyDie = DictTypeConvert.ParseDouble(item[11]);
            model.liftForce = DictTypeConvert.ParseDouble(item[12]);
            model.CauseSpeState = DictTypeConvert.ParseInt(item[13]);
            model.selfMoveType = DictTypeConvert.ParseInt(item[14]);
            model.targetMoveType = DictTypeConvert.ParseInt(item[15]);
            model.selfTtargetArge = DictTypeConvert.ParseString(item[16]);
            model.puncture = DictTypeConvert.ParseInt(item[17]);
            model.duration = DictTypeConvert.ParseDouble(item[18]);
            model.width = DictTypeConvert.ParseDouble(item[19]);
            model.height = DictTypeConvert.ParseDouble(item[20]);
            model.floatUpTime = DictTypeConvert.ParseDouble(item[21]);
            model.floatingHeiht = DictTypeConvert.ParseDouble(item[22]);
            model.floatingUpTime = DictTypeConvert.ParseDouble(item[23]);
            model.delatyUpTime = DictTypeConvert.ParseDouble(item[24]);
            model.directionType = DictTypeConvert.ParseInt(item[25]);
            model.projectID = DictTypeConvert.ParseInt(item[26]);
            model.terrainEffectId = DictTypeConvert.ParseInt(item[27]);
            model.beHitAnimationName = DictTypeConvert.ParseArrayString(item[28]);
            model.selectTargetObjType = DictTypeConvert.ParseInt(item[29]);
            model.selectSecondTargetObjType = DictTypeConvert.ParseInt(item[30]);
            model.selectTargetStrategyType = DictTypeConvert.ParseInt(item[31]);
            model.SelectExclusiveStrategy = DictTypeConvert.ParseInt(item[32]);
            model.effectRangeOffsetDistance = DictTypeConvert.ParseDouble(item[33]);
            model.effectRangeOffsetAngle = DictTypeConvert.ParseDouble(item[34]);
            model.effectRangeType = DictTypeConvert.ParseInt(item[35]);
            model.effectRangeParam = DictTypeConvert.ParseArrayDouble(item[36]);
            model.effectHeight = DictTypeConvert.ParseDouble(item[37]);
            model.selectRandomCount = DictTypeConvert.ParseInt(item[38]);
            model.exportType = DictTypeConvert.ParseInt(item[39]);
            model.defaultFactorNumber = DictTypeConvert.ParseDouble(item[40]);
            model.growUpFactorNumber = DictTypeConvert.ParseDouble(item[41]);
            model.defaultNum = DictTypeConvert.ParseDouble(item[42]);
            model.growUpNumber = DictTypeConvert.ParseDouble(item[43]);
            model.extraDamageBuffID = DictTypeConvert.ParseArrayInt(item[44]);
            model.hpChanged = DictTypeConvert.ParseDouble(item[45]);
            model.beHitAudio = DictTypeConvert.ParseString(item[46]);
            model.attackAudio = DictTypeConvert.ParseString(item[47]);
            model.stopFrameDelay = DictTypeConvert.ParseDouble(item[48]);
            model.stopFrameTime = DictTypeConvert.ParseDouble(item[49]);
            model.stopFrameType = DictTypeConvert.ParseInt(item[50]);
            model.effectBattleType = DictTypeConvert.ParseArrayInt(item[51]);
            // A repeated id is logged and its row discarded, keeping the first occurrence.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictHeroSkillRelease Parse:Same Key = " + model.id);
            }
        }
        // The callback fires only after every row is in m_dict, so listeners can query the table
        // at once.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// 通过技能ID返回模型列表,类型同一,方便查询
    /// </summary>
    public List<Model> GetList_skillId(int skillId)
    {

        // Returns the cached list itself, shared with every caller. An unknown skill yields a new
        // empty list, never null.
        if (m_cache_dict == null)
        {
            InitCache();
        }
        if (m_cache_dict.ContainsKey(skillId))
        {
            return m_cache_dict[skillId];
        }
        return new List<Model>();
    }

    /// <summary>
    /// 初始化缓存
    /// </summary>
    public void InitCache()
    {
        // Starts from a new dictionary on each call, so calling it after a reparse replaces the
        // old grouping. Dict must be non-null here.
        m_cache_dict = new Dictionary<int, List<Model>>();
        foreach (DictHeroSkillRelease.Model item in Dict.Values)
        {
            if (!m_cache_dict.ContainsKey(item.skillId))
            {
                m_cache_dict[item.skillId] = new List<Model>();
            }
            m_cache_dict[item.skillId].Add(item);
        }
    }

    /// <summary>
    /// 根据技能ID取出指定字段值大于0的模型列表
    /// </summary>
    public List<Model> GetDataBySkillId(int skillId, string fieldName)
    {
        // Looks up a public field by its exact name on each model and keeps the models whose value
        // is above zero. For example, for skill 5 with rows whose shakeId values are 0, 3 and 2,
        // GetDataBySkillId(5, "shakeId") returns the last two.
        List<Model> result = new List<Model>();
        List<Model> list = GetList_skillId(skillId);
        for (int i = 0; i < list.Count; i++)
        {
            FieldInfo field = list[i].GetType().GetField(fieldName);
            if (field == null)
            {
                LogFact.Inst().LogError("GetDataBySkillId() Error!" + fieldName);
                // An unknown field name logs and returns null, dropping any models already
                // collected. A skill with no rows returns an empty list without checking the name.
                return null;
            }
            // The boxed value is unboxed as int, so fieldName must name one of the Model's int
            // fields such as shakeId or puncture.
            int val = (int)field.GetValue(list[i]);
            if (val > 0)
            {
                result.Add(list[i]);
            }
        }
        return result;
    }



    //根据技能ID查找对应的列表，以技能ID为key进行缓存
    private Dictionary<int, List<Model>> m_cache_dict;

}
