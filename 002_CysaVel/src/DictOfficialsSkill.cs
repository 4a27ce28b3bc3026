/*
 * Loads officials_skill.txt, a wide table with 43 columns per skill, and returns skills by id. The
 * columns cover type, owning hero, description values, upgrade and prerequisite links, animation
 * timing, cooldown, range, resource changes, camera and effect ids, and parameter lists. Load
 * builds the path and hands DoParse to a DictFileReader. DoParse reads rows until it gets an empty
 * one, parses each column by its fixed position, keeps the first row per id, and then calls the
 * stored callback with the file name. Fields such as strengthenSkillId, preSkillId,
 * concludeSkillId and activeTriggerSkillID are named as other skill ids and can be looked up with
 * GetModel on this same table.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictOfficialsSkill
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // ID,int,0,(1 , -1)
        public int type; // 技能类型 1普攻 2静态技能 3动态技能,int,0,(1 , -1)
        public int kind; // 静态技能指定类型 1普攻 2战技 3后摇 4闪避 5强化静态技能
                                                  //动态技能指定类型 1普通 2.大招 3.晕眩,int,0,(1 , -1)
        public int weight; // 权重,int,0,(1 , -1)
        public int heroId; // 英雄Id,int,0,(1 , -1)
        public string skillName; // 技能名称,string,0,(1 , -1)
        public string skillDesc; // 技能描述,string,0,(1 , -1)
        public List< string > attrId; // 属性Id,ArrayString,0,(1 , -1)
        public List< double > skillDescBaseValue; // 描述字段的初始值,ArrayDouble,0,(1 , -1)
        public List< double > skillDescGrowValue; // 描述字段的成长值,ArrayDouble,0,(1 , -1)
        public int skillIndex; // 技能位置,int,0,(1 , -1)
        public int strengthenSkillId; // 升级对应技能的id,int,0,(1 , -1)
        public int heroLevelLimit; // 当前技能影响的英雄等级上线,int,0,(1 , -1)
        public int heroStarLimit; // 当前技能影响的英雄星级上线,int,0,(1 , -1)
        public int preSkillId; // 前置技能Id（有的两种技能互补，所以配一起）,int,0,(1 , -1)
        public int preSkillLevel; // 前置技能等级要求,int,0,(1 , -1)
        public double animationTime; // 动作时间,double,0,(1 , -1)
        public string animationName; // 动作名称,string,0,(1 , -1)
        public double cdTime; // CD时间,double,0,(1 , -1)
        public double beforceTime; // 动作前摇时间,double,0,(1 , -1)
        public string beforeAnimationName; // 动作前摇动作名,string,0,(1 , -1)
        public double afterTime; // 动作后摇时间,double,0,(1 , -1)
        public string afterAnimationName; // 动作后摇动作名,string,0,(1 , -1)
        public int concludeSkillId; // 结尾动作技能Id,int,0,(1 , -1)
        public int comboSeq; // 动作连招编号,int,0,(1 , -1)
        public double startInsertTime; // 插入开始时间点,double,0,(1 , -1)
        public double endInstertTime; // 插入结束时间点,double,0,(1 , -1)
        public int activeTriggerSkillID; // 主动下一招Id,int,0,(1 , -1)
        public string armsAnimName; // 执行的武器动作名,string,0,(1 , -1)
        public string iconName; // icon名,string,0,(1 , -1)
        public string audioName; // 音效名称,string,0,(1 , -1)
        public int directionType; // 伤害触发类型,int,0,(1 , -1)
        public double startCDTime; // 开始CD的时间,double,0,(1 , -1)
        public double releaseRange; // 释放技能范围,double,0,(1 , -1)
        public int releaseNeedTarget; // 释放技能 是否 需要目标 1:需要 2.不需要,int,0,(1 , -1)
        public double mpChange; // 进入时直接变化的MP,double,0,(1 , -1)
        public double angerChange; // 进入时直接变化的怒气,double,0,(1 , -1)
        public List< int > camAnimId; // 摄像机动画ID,ArrayInt,0,(1 , -1)
        public List< int > skillEffectId; // 技能特效ID,ArrayInt,0,(1 , -1)
        public double guideTime; // 技能释放 教学时间,double,0,(1 , -1)
        public List< string > addParams; // 技能参数（ 有攻击属性的技能参数要求成对出现 1.加成属性类型 2.加成方式 3.加成大小 当值为百分比时传1代表1% 依次排列值）,ArrayString,0,(1 , -1)
        public List< string > pvpParams; // PVP技能参数（ 有攻击属性的技能参数要求成对出现 1.加成属性类型 2.加成方式 3.加成大小 当值为百分比时传1代表1% 依次排列值）,ArrayString,0,(1 , -1)
        public int isShowEarlyEffect; // 是否显示前摇特效 0/1,int,0,(1 , -1)

        public virtual Model Clone()
        {
            // This is a shallow copy. The clone shares attrId, skillDescBaseValue,
            // skillDescGrowValue, camAnimId, skillEffectId, addParams and pvpParams with the
            // original, so changing one of these lists changes both.
            return this.MemberwiseClone() as Model;
        }
    }

    public DictOfficialsSkill()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns null before loading or when the id is not present.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictOfficialsSkill m_dict Is Null");
            return default(Model);
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }

        return default(Model);
    }


    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (filePath.EndsWith("/") == false)
        {
            // For example, "Tables" becomes "Tables/officials_skill.txt".
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "officials_skill.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // A new dictionary on every parse, so a reload does not keep the rows from the previous
        // load.
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            // Column positions are fixed, so each row must have at least 43 entries, and inserting
            // a column in the file shifts every field after it.
            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.type = DictTypeConvert.ParseInt(_cols[1]);
            iModel.kind = DictTypeConvert.ParseInt(_cols[2]);
            iModel.weight = DictTypeConvert.ParseInt(_cols[3]);
            iModel.heroId = DictTypeConvert.ParseInt(_cols[4]);
            iModel.skillName = DictTypeConvert.ParseString(_cols[5]);
            iModel.skillDesc = DictTypeConvert.ParseString(_cols[6]);
            // Array columns are turned into lists by the ParseArray helpers: columns 7, 40 and 41
            // as strings, 8 and 9 as doubles, and 37 and 38 as ints.
            iModel.attrId = DictTypeConvert.ParseArrayString(_cols[7]);
            // skillDescBaseValue and skillDescGrowValue are parsed as two separate lists. Nothing
            // here checks that they have the same length.
            iModel.skillDescBaseValue = DictTypeConvert.ParseArrayDouble(_cols[8]);
            iModel.skillDescGrowValue = DictTypeConvert.ParseArrayDouble(_cols[9]);
            iModel.skillIndex = DictTypeConvert.ParseInt(_cols[10]);
            iModel.strengthenSkillId = DictTypeConvert.ParseInt(_cols[11]);
            iModel.heroLevelLimit = DictTypeConvert.ParseInt(_cols[12]);
            iModel.heroStarLimit = DictTypeConvert.ParseInt(_cols[13]);
            iModel.preSkillId = DictTypeConvert.ParseInt(_cols[14]);
            iModel.preSkillLevel = DictTypeConvert.ParseInt(_cols[15]);
            // Timing columns such as animationTime, cdTime and the before and after times are
            // parsed as double, not float.
            iModel.animationTime = DictTypeConvert.ParseDouble(_cols[16]);
            iModel.animationName = DictTypeConvert.ParseString(_cols[17]);
            iModel.cdTime = DictTypeConvert.ParseDouble(_cols[18]);
            iModel.beforceTime = DictTypeConvert.ParseDouble(_cols[19]);
            iModel.beforeAnimationName = DictTypeConvert.ParseString(_cols[20]);
            iModel.afterTime = DictTypeConvert.ParseDouble(_cols[21]);
            iModel.afterAnimationName = DictTypeConvert.ParseString(_cols[22]);
            iModel.concludeSkillId = DictTypeConvert.ParseInt(_cols[23]);
            iModel.comboSeq = DictTypeConvert.ParseInt(_cols[24]);
            iModel.startInsertTime = DictTypeConvert.ParseDouble(_cols[25]);
            iModel.endInstertTime = DictTypeConvert.ParseDouble(_cols[26]);
            iModel.activeTriggerSkillID = DictTypeConvert.ParseInt(_cols[27]);
            iModel.armsAnimName = DictTypeConvert.ParseString(_cols[28]);
            iModel.iconName = DictTypeConvert.ParseString(_cols[29]);
            iModel.audioName = DictTypeConvert.ParseString(_cols[30]);
            iModel.directionType = DictTypeConvert.ParseInt(_cols[31]);
            iModel.startCDTime = DictTypeConvert.ParseDouble(_cols[32]);
            iModel.releaseRange = DictTypeConvert.ParseDouble(_cols[33]);
            iModel.releaseNeedTarget = DictTypeConvert.ParseInt(_cols[34]);
            iModel.mpChange = DictTypeConvert.ParseDouble(_cols[35]);
            iModel.angerChange = DictTypeConvert.ParseDouble(_cols[36]);
            iModel.camAnimId = DictTypeConvert.ParseArrayInt(_cols[37]);
            iModel.skillEffectId = DictTypeConvert.ParseArrayInt(_cols[38]);
            iModel.guideTime = DictTypeConvert.ParseDouble(_cols[39]);
            // addParams and pvpParams stay raw string lists. The grouping described on these
            // fields is not interpreted here.
            iModel.addParams = DictTypeConvert.ParseArrayString(_cols[40]);
            iModel.pvpParams = DictTypeConvert.ParseArrayString(_cols[41]);
            iModel.isShowEarlyEffect = DictTypeConvert.ParseInt(_cols[42]);
            // A repeated id keeps the first skill row and logs the later ones.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictOfficialsSkill Parse:Same Key = " + iModel.id);
            }
        }
        // Fires after the last row with this table's file name.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
