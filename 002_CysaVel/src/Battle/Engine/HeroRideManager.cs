/*
 * Tracks a hero's mount: whether riding is allowed, whether the hero is riding, the quality id and
 * the costume id. It also manages two sets of ride skills: normal skills keyed by quality dict id
 * and costume skills keyed by skill id. Each set has a stage map that records unlock state.
 * IsCanUseRideSkill switches an unlocked skill on or off by setting unUse and calling Ready or
 * Clear, following the row's isNeedRide rule: 0 means always, 1 only while riding, 2 only while
 * not riding. Setting IsRide or IsCanRide reruns OnRideChangeRefresh, which also recalculates the
 * speed bonus. Setting CustomId rebuilds the costume skills. During construction the isInit flag
 * limits changes to the unUse flags.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using Battle.Engine.InputData;

namespace Battle.Engine
{
    public class InputRideSkillData
    {
        /// <summary>
        /// Key in the skill and stage maps; for a normal skill it is also the dictRideQuality row
        /// whose isNeedRide gates it.
        /// </summary>
        public int dictId;
        public bool isNorSkill;
        public InputSkillData skill = new InputSkillData();
    }

    public class HeroRideManager : ILogicModel
    {
        private bool m_isRide = false;

        private bool m_IsCanRide = false;

        private int m_QulityId = 0;

        private bool m_IsShowCustom = false;

        private int m_CustomId = 0;

        private EngineHero m_Hero = null;

        /// <summary>
        /// These maps and their stage maps must share keys, because OnRideChangeRefresh indexes the
        /// stage map with every skill key. The constructor and ChangeCustomSkill fill the pairs
        /// together.
        /// </summary>
        private Dictionary<int, EngienSkill> m_NorSkills = new Dictionary<int, EngienSkill>();
        private Dictionary<int, bool> m_NorSkillStage = new Dictionary<int, bool>();

        private Dictionary<int, EngienSkill> m_CustomSkills = new Dictionary<int, EngienSkill>();
        private Dictionary<int, bool> m_CustomSkillStage = new Dictionary<int, bool>();

        public HeroRideManager(EngineHero owner, Dictionary<int, InputRideSkillData> rideSkills, InputSimpleRideData simpleRideData)
        {
            m_Hero = owner;

            // Ride state is copied before the skills are built, because the gating at the end of
            // the constructor reads m_IsCanRide and m_isRide.
            if (simpleRideData != null)
            {
                m_CustomId = simpleRideData.custumeId;
                m_IsCanRide = simpleRideData.isUseRide;
                m_isRide = simpleRideData.isRide;
                m_IsShowCustom = simpleRideData.isShowCustume;
                m_QulityId = simpleRideData.qulityID;
            }

            // Without skill input, the constructor returns before OnRideChangeRefresh, so no speed
            // bonus is applied here.
            if (rideSkills == null)
            {
                return;
            }

            m_NorSkills.Clear();
            m_NorSkillStage.Clear();
            m_CustomSkills.Clear();
            m_CustomSkillStage.Clear();

            foreach (var item in rideSkills.Values)
            {
                DictHeroSkill.Model model = CysaVel.Skill.GetModel(item.skill.skillId);
                EngienSkill skill = SkillFactory.CreateSkill((SkillClass)model.type);

                if (item.isNorSkill)
                {
                    if (item.skill.isUnLock)
                    {
                        skill.InitData(item.skill.skillId, item.skill, owner);
                        m_NorSkillStage[item.dictId] = true;
                    }
                    else
                    {
                        skill.InitData(item.skill.skillId, item.skill, owner, true);
                        m_NorSkillStage[item.dictId] = false;
                    }

                    m_NorSkills[item.dictId] = skill;
                }
                else
                {
                    if (item.skill.isUnLock)
                    {
                        skill.InitData(item.skill.skillId, item.skill, owner);
                        m_CustomSkillStage[item.dictId] = true;
                    }
                    else
                    {
                        skill.InitData(item.skill.skillId, item.skill, owner, true);
                        m_CustomSkillStage[item.dictId] = false;
                    }

                    m_CustomSkills[item.dictId] = skill;
                }
            }

            // Applies ride gating with isInit set, so only unUse flags change and no skill gets
            // Ready or Clear during construction.
            OnRideChangeRefresh(m_isRide, true);
        }

        /// <summary>
        /// Returns the costume's resource when a costume is set, otherwise the quality's resource,
        /// and -1 when the row is missing.
        /// </summary>
        public int ResId
        {
            get
            {
                if (CustomId != 0)
                {
                    DictRideCostume.Model customModel = DictDataManager.Instance.dictRideCostume.GetModel(m_CustomId);
                    if (customModel == null)
                    {
                        return -1;
                    }
                    return customModel.res;
                }
                else
                {
                    DictRideQuality.Model qulityModel = DictDataManager.Instance.dictRideQuality.GetModel(m_QulityId);
                    if (qulityModel == null)
                    {
                        return -1;
                    }
                    return qulityModel.res;
                }
            }
        }

        public int QulityID
        {
            get { return m_QulityId; }
            set { m_QulityId = value; }
        }


        public bool IsRide
        {
            get
            {
                return m_isRide;
            }
            // OnRideChangeRefresh forces the value back to false when riding is not allowed, so
            // setting true on such a hero reads back false.
            set
            {
                m_isRide = value;
                OnRideChangeRefresh(m_isRide);
            }
        }

        public bool IsCanRide
        {
            get
            {
                return m_IsCanRide;
            }
            set
            {
                m_IsCanRide = value;
                OnRideChangeRefresh(m_isRide);
            }
        }

        public int CustomId
        {
            get
            {
                return m_CustomId;
            }
            // Assigning the costume rebuilds its skills at once. QulityID, by contrast, has a
            // plain setter that triggers no refresh.
            set
            {
                m_CustomId = value;
                ChangeCustomSkill();
            }
        }

        public double RideAddPercent
        {
            get;
            set;
        }

        /// <summary>
        /// Falls back to the configured RideHeight when the costume or quality row is missing.
        /// </summary>
        public double HeadInfoHeight
        {
            get
            {
                if (CustomId != 0)
                {
                    DictRideCostume.Model customModel = DictDataManager.Instance.dictRideCostume.GetModel(m_CustomId);
                    if (customModel == null)
                    {
                        return CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.RideHeight);
                    }
                    return customModel.headInfoHeight;
                }
                else
                {
                    DictRideQuality.Model qulityModel = DictDataManager.Instance.dictRideQuality.GetModel(m_QulityId);
                    if (qulityModel == null)
                    {
                        return CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.RideHeight);
                    }
                    return qulityModel.headInfoHeight;
                }
            }
        }

        /// <summary>
        /// Always reads quality row 1, whatever the hero's own quality is.
        /// </summary>
        public int ResIdForTranGate
        {
            get
            {
                DictRideQuality.Model qulityModel = DictDataManager.Instance.dictRideQuality.GetModel(1);
                if (qulityModel == null)
                {
                    LogFact.Inst().LogError("can't find 1 in ride_quality");
                    return -1;
                }

                return qulityModel.res;
            }
        }

        /// <summary>
        /// Clears the active costume skills, then creates the new costume's skills unlocked at
        /// level 1 and readied immediately before ride gating, or left unused when riding is not
        /// allowed.
        /// </summary>
        private void ChangeCustomSkill()
        {
            // Old costume skills that are active are switched off and cleared before the maps are
            // emptied.
            foreach (var dictId in m_CustomSkills.Keys)
            {
                if (!m_CustomSkills[dictId].unUse)
                {
                    m_CustomSkills[dictId].unUse = true;
                    m_CustomSkills[dictId].Clear();
                }
            }

            m_CustomSkills.Clear();
            m_CustomSkillStage.Clear();

            if (m_CustomId != 0)
            {
                DictRideCostume.Model customModel = DictDataManager.Instance.dictRideCostume.Dict[m_CustomId];
                foreach (var item in customModel.skillIds)
                {
                    InputRideSkillData inputData = new InputRideSkillData();
                    inputData.dictId = item;
                    inputData.isNorSkill = false;
                    inputData.skill.skillId = item;
                    inputData.skill.skillLev = 1;
                    inputData.skill.castRadio = customModel.skillRate;
                    inputData.skill.weight = CysaVel.Skill.GetModel(item).weight;
                    inputData.skill.lastCastUTCTime = 0;
                    inputData.skill.isUnLock = true;
                    DictHeroSkill.Model model = CysaVel.Skill.GetModel(item);
                    EngienSkill skill = SkillFactory.CreateSkill((SkillClass)model.type);

                    skill.InitData(item, inputData.skill, m_Hero);

                    // Costume skills are keyed by skill id, so dictId equals the skill id for this
                    // set.
                    m_CustomSkillStage[item] = true;
                    m_CustomSkills[item] = skill;
                    if (m_IsCanRide)
                    {
                        skill.Ready();
                        // The skill is already readied with unUse false, so rule 0 leaves it as it
                        // is, and rules 1 and 2 switch it off when the current ride state does not
                        // fit.
                        IsCanUseRideSkill(item, m_CustomSkills[item], false);
                    }
                    else
                    {
                        skill.unUse = true;
                    }
                }
            }
        }

        public void OnRideChangeRefresh(bool isRide, bool isInit = false)
        {
            // When riding is allowed, every unlocked skill goes through the isNeedRide rule, and
            // locked skills are forced off.
            if (m_IsCanRide)
            {
                m_isRide = isRide;

                foreach (var dictId in m_NorSkills.Keys)
                {
                    if (m_NorSkillStage[dictId])
                    {
                        IsCanUseRideSkill(dictId, m_NorSkills[dictId], true, isInit);
                    }
                    else
                    {
                        // On init only the flag is set; otherwise the skill is also cleared.
                        if (!isInit)
                        {
                            m_NorSkills[dictId].unUse = true;
                            m_NorSkills[dictId].Clear();
                        }
                        else
                        {
                            m_NorSkills[dictId].unUse = true;
                        }
                    }
                }
                foreach (var dictId in m_CustomSkills.Keys)
                {
                    if (m_CustomSkillStage[dictId])
                    {
                        IsCanUseRideSkill(dictId, m_CustomSkills[dictId], false, isInit);
                    }
                    else
                    {
                        if (!isInit)
                        {
                            m_CustomSkills[dictId].unUse = true;
                            m_CustomSkills[dictId].Clear();
                        }
                        else
                        {
                            m_CustomSkills[dictId].unUse = true;
                        }
                    }
                }
            }
            else
            {
                // Riding is not allowed, so the hero is dismounted and every unlocked skill is
                // switched off. Locked skills are not touched in this branch.
                m_isRide = false;

                foreach (var dictId in m_NorSkills.Keys)
                {
                    if (m_NorSkillStage[dictId])
                    {
                        if (isInit)
                        {
                            m_NorSkills[dictId].unUse = true;
                        }
                        else
                        {
                            m_NorSkills[dictId].Clear();
                            m_NorSkills[dictId].unUse = true;
                        }
                    }
                }
                foreach (var dictId in m_CustomSkills.Keys)
                {
                    if (m_CustomSkillStage[dictId])
                    {
                        if (isInit)
                        {
                            m_CustomSkills[dictId].unUse = true;
                        }
                        else
                        {

                            m_CustomSkills[dictId].Clear();
                            m_CustomSkills[dictId].unUse = true;
                        }
                    }
                }
            }

            // Runs on every call, so a change of ride state always recalculates the speed bonus.
            RefreshRideSpeed();
        }

        /// <summary>
        /// Acts only on a change of state: a skill already in the wanted state gets no second Ready
        /// or Clear. Any isNeedRide value other than 0, 1 or 2 leaves the skill as it is.
        /// </summary>
        private void IsCanUseRideSkill(int dictId, EngienSkill skill, bool isNor, bool isInit = false)
        {
            int tRideType = 0;
            if (isNor)
            {
                tRideType = DictDataManager.Instance.dictRideQuality.Dict[dictId].isNeedRide;
            }
            else
            {
                // Costume skills read the current costume's row, not the row for dictId.
                tRideType = DictDataManager.Instance.dictRideCostume.Dict[m_CustomId].isNeedRide;
            }

            switch (tRideType)
            {
                case 0:
                    if (skill.unUse)
                    {
                        skill.unUse = false;
                        if (!isInit)
                        {
                            skill.Ready();
                        }
                    }
                    break;
                case 1:
                    if (!m_isRide)
                    {
                        if (!skill.unUse)
                        {
                            if (!isInit)
                            {
                                skill.Clear();
                                skill.unUse = true;
                            }
                            else
                            {
                                skill.unUse = true;
                            }
                        }
                    }
                    else
                    {
                        if (skill.unUse)
                        {
                            skill.unUse = false;
                            if (!isInit)
                            {
                                skill.Ready();
                            }
                        }
                    }
                    break;
                case 2:
                    if (m_isRide)
                    {
                        if (!skill.unUse)
                        {
                            if (!isInit)
                            {
                                skill.Clear();
                                skill.unUse = true;
                            }
                            else
                            {
                                skill.unUse = true;
                            }
                        }
                    }
                    else
                    {
                        if (skill.unUse)
                        {
                            skill.unUse = false;
                            if (!isInit)
                            {

                                skill.Ready();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the fields directly, bypassing the property setters, so no skill gating, costume
        /// rebuild or speed refresh runs here.
        /// </summary>
        internal void SimpleUpdateData(InputHeroData data)
        {
            if (data.simpleRideData == null)
            {
                return;
            }

            m_CustomId = data.simpleRideData.custumeId;
            m_IsCanRide = data.simpleRideData.isUseRide;
            m_isRide = data.simpleRideData.isRide;
            m_IsShowCustom = data.simpleRideData.isShowCustume;
            m_QulityId = data.simpleRideData.qulityID;
        }

        /// <summary>
        /// Grow data is looked up by each skill's model id, not by the map key. Skills with
        /// unchanged unlock state and level are skipped.
        /// </summary>
        public void RefreshRideSkill(Dictionary<int, CysaVel.GrowSkillData> norSkills, Dictionary<int, CysaVel.GrowSkillData> customSkills)
        {
            foreach (var dictId in m_NorSkills.Keys)
            {
                if (norSkills.ContainsKey(m_NorSkills[dictId].dict_model.id))
                {
                    if (m_NorSkillStage[dictId] == norSkills[m_NorSkills[dictId].dict_model.id].isUnLock &&
                        norSkills[m_NorSkills[dictId].dict_model.id].level == m_NorSkills[dictId].level)
                    {
                        continue;
                    }

                    // The stage is always updated, but skills are switched on or off only when
                    // riding is allowed; otherwise only stage and level change.
                    m_NorSkillStage[dictId] = norSkills[m_NorSkills[dictId].dict_model.id].isUnLock;

                    // Level is adjusted by the difference. Example: level 1 with grow level 4
                    // calls LevelUp(3).
                    int lvAdd = norSkills[m_NorSkills[dictId].dict_model.id].level - m_NorSkills[dictId].level;
                    m_NorSkills[dictId].LevelUp(lvAdd);

                    if (m_IsCanRide)
                    {
                        if (m_NorSkillStage[dictId])
                        {
                            IsCanUseRideSkill(dictId, m_NorSkills[dictId], true);
                        }
                        else if (!m_NorSkills[dictId].unUse)
                        {
                            m_NorSkills[dictId].Clear();
                            m_NorSkills[dictId].unUse = true;
                        }
                    }
                }
            }
            foreach (var dictId in m_CustomSkills.Keys)
            {
                if (customSkills.ContainsKey(m_CustomSkills[dictId].dict_model.id))
                {
                    if (m_CustomSkillStage[dictId] == customSkills[m_CustomSkills[dictId].dict_model.id].isUnLock &&
                        customSkills[m_CustomSkills[dictId].dict_model.id].level == m_CustomSkills[dictId].level)
                    {
                        continue;
                    }

                    m_CustomSkillStage[dictId] = customSkills[m_CustomSkills[dictId].dict_model.id].isUnLock;

                    int lvAdd = customSkills[m_CustomSkills[dictId].dict_model.id].level - m_CustomSkills[dictId].level;
                    m_CustomSkills[dictId].LevelUp(lvAdd);

                    if (m_IsCanRide)
                    {
                        if (m_CustomSkillStage[dictId])
                        {
                            IsCanUseRideSkill(dictId, m_CustomSkills[dictId], false);
                        }
                        else if (!m_CustomSkills[dictId].unUse)
                        {
                            m_CustomSkills[dictId].Clear();
                            m_CustomSkills[dictId].unUse = true;
                        }
                    }
                }
            }
        }

        public void RefreshRideSpeed()
        {
            // Uses m_CustomId > 0, while ResId and HeadInfoHeight test != 0. If the row is
            // missing, RideAddPercent keeps its previous value.
            if (m_CustomId > 0)
            {
                DictRideCostume.Model customModel = CysaVel.RideCustume.GetModel(m_CustomId);
                if (customModel != null)
                {
                    RideAddPercent = customModel.speedAddPercent;
                }
            }
            else
            {
                DictRideQuality.Model qualityModel = CysaVel.Ride.GetQualityModel(m_QulityId);
                if (qualityModel != null)
                {
                    RideAddPercent = qualityModel.speedAddPercent;
                }
            }

            // Only the local player's hero has its move speed adjusted. ResumeCurrentRadio runs
            // first, and RideAddPercent is added only while riding.
            if (m_Hero.player.playerID == CysaVel.NetManager.Instance.playerID)
            {
                m_Hero.heroAttribtueManager.moveSpeed.ResumeCurrentRadio();
                if (m_isRide)
                {
                    m_Hero.heroAttribtueManager.moveSpeed.AddCurrentRadio(RideAddPercent);
                }
            }
        }

        /// <summary>
        /// Ready and Clear forward only to skills in both sets whose unUse is false.
        /// </summary>
        public void Ready()
        {
            foreach (var skill in m_NorSkills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Ready();
                }
            }
            foreach (var skill in m_CustomSkills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Ready();
                }
            }
        }

        public void Clear()
        {
            foreach (var skill in m_NorSkills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Clear();
                }
            }
            foreach (var skill in m_CustomSkills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Clear();
                }
            }
        }

        public void OrderUpdate()
        {

        }
    }
}
