/*
 * Builds, finds and updates Skill objects for heroes and sends skill requests to the server,
 * through a lazily created shared instance. A hero's skills live in Hero.Skills, keyed by skill id
 * and reached through HeroManager; generation methods create level-1 Skill objects from the hero
 * skill table, and server InstHeroSkill records then overwrite them. Terminate skills get special
 * handling: lookups redirect to the hero's equipped terminate skill at SkillPos position 0, and a
 * record for a different terminate id takes over the existing entry under its new key. Level-up
 * and position requests carry the caller's callback in NetCustom, and on success the response
 * handlers apply server data before calling back with SUCCESS. Event methods copy data into scene
 * events.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
    public class SkillManager
    {
        /// <summary>
        /// Shared instance, created and passed through Init on first Instance access and cleared by
        /// Release.
        /// </summary>
        private static SkillManager m_instance;         // 实例

        public static SkillManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new SkillManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Calls Destory on the current instance and drops it, so the next Instance access builds a
        /// fresh one.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {}

        private void Destory()
        {}

        #region 生成数据相关

        /// <summary>
        /// 生成英雄技能数据
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="instHeroSkill"></param>
        /// <returns></returns>
        public Dictionary<int, Skill> GenerateHeroSkills(int heroId, List<InstHeroSkill> instHeroSkill)
        {
            // Starts from the hero's full default set at level 1, then applies server records.
            // Records for other heroes are skipped, and records whose id is missing and is not a
            // terminate skill are dropped.
            Dictionary<int, Skill> skillDic = GenerateHeroSkills(heroId);
            foreach (InstHeroSkill inst_skill in instHeroSkill)
            {
                if (inst_skill.heroId == heroId)
                {
                    // 开局获得超必杀(已有超必杀id的和给的超必杀id不符时)
                    if (skillDic.ContainsKey(inst_skill.skillId))
                    {
                        // skillDic中找到了id对应的技能
                        skillDic[inst_skill.skillId].InitData(inst_skill);
                    }
                    else if (Skill.GetSkillKind(inst_skill.skillId) == SkillKindEnum.TerminateSkill)
                    {
                        // skillDic中没有超必杀的技能
                        // 获取当前模型的超必杀技
                        int defaultSkillId = GetDefualtTerminateSkillId(heroId);
                        // A terminate id that differs from the default one replaces the default
                        // entry: with default 501 and a record for 502 at level 5, the skill under
                        // 501 is removed, reinitialized as 502 at level 5 and re-added under 502.
                        if (skillDic.ContainsKey(defaultSkillId))
                        {
                            // skillDic中找到了含有的超必杀技
                            Skill skill = skillDic[defaultSkillId];
                            skillDic.Remove(defaultSkillId);
                            skill.InitData(inst_skill);
                            // Added after InitData so the key matches the new Id.
                            skillDic.Add(skill.Id, skill);
                        }
                        else
                        {
                            // Without the default terminate skill in the set, the record is logged
                            // and skipped.
                            LogFact.Inst().LogError("error! fail to GenerateHeroSkills(heroId="+heroId+") while skillDic not contain skillId="+defaultSkillId);
                        }
                    }
                }
            }
            return skillDic;
        }

        /// <summary>
        /// 生成一个英雄的全量未升级技能列表
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public Dictionary<int, Skill> GenerateHeroSkills(int heroId)
        {
            // Builds level-1 Skill objects with extra level 0 from the hero's table rows.
            Dictionary<int, Skill> skillDic = new Dictionary<int, Skill>();
            List<DictHeroSkill.Model> models = Skill.GetListModel(heroId);
            foreach (DictHeroSkill.Model model in models)
            {
                bool isTrue = false;
                // Terminate skills are included only at skillIndex 1, active and passive skills
                // only with a positive skillIndex, and any other kind, such as Attack, is left
                // out.
                switch ((SkillKindEnum)model.kind)
                {
                    case SkillKindEnum.TerminateSkill:
                        if (model.skillIndex == 1)
                        {
                            isTrue = true;
                        }
                        break;
                    case SkillKindEnum.ActiveSkill:
                    case SkillKindEnum.PassiveSkill:
                        if (model.skillIndex > 0)
                        {
                            isTrue = true;
                        }
                        break;
                }
                if (isTrue)
                {
                    Skill skill = new Skill();
                    skill.InitData(heroId, model.id, 1);
                    // Add throws if the table lists the same id twice for this hero.
                    skillDic.Add(skill.Id, skill);
                }
            }
            return skillDic;
        }

        /// <summary>
        /// 返回一个英雄的某种技能的技能List
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public List<Skill> GenerateSkillListByKind(int heroId , SkillKindEnum kind)
        {
            // Applies the same filter as GenerateHeroSkills plus a kind match, then sorts
            // ascending by skillIndex; the returned level-1 skills are not attached to any hero.
            List<Skill> skillList = new List<Skill>();
            List<DictHeroSkill.Model> models = Skill.GetListModel(heroId);
            foreach (DictHeroSkill.Model model in models)
            {
                bool isTrue = false;
                switch ((SkillKindEnum)model.kind)
                {
                    case SkillKindEnum.TerminateSkill:
                        if (model.skillIndex == 1)
                        {
                            isTrue = true;
                        }
                        break;
                    case SkillKindEnum.ActiveSkill:
                    case SkillKindEnum.PassiveSkill:
                        if (model.skillIndex > 0)
                        {
                            isTrue = true;
                        }
                        break;
                }
                if (isTrue && (int)kind == model.kind)
                {
                    Skill skill = new Skill();
                    skill.InitData(heroId, model.id, 1);
                    skillList.Add(skill);
                }
            }
            // 排序
            skillList.Sort(delegate(Skill skill1, Skill skill2) { return skill1.Model.skillIndex - skill2.Model.skillIndex; });
            return skillList;
        }

        /// <summary>
        /// 生成一个英雄的某种技能的技能Id字典
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="kind"></param>
        /// <returns>主动/超必杀，被动</returns>
        public List<DictHeroSkill.Model> GetSkillIdsByKind(int heroId, SkillKindEnum kind)
        {
            // Unlike GenerateSkillListByKind, no skillIndex filter is applied, so every row of
            // that kind is returned, sorted ascending by skillIndex.
            List<DictHeroSkill.Model> skills = new List<DictHeroSkill.Model>();
            List<DictHeroSkill.Model> models = DictDataManager.Instance.dictHeroSkill.GetList_heroId(heroId);
            foreach (DictHeroSkill.Model model in models)
            {
                if (model.kind == (int)kind)
                {
                    skills.Add(model);
                }
            }
            skills.Sort(delegate(DictHeroSkill.Model skill1, DictHeroSkill.Model skill2) { return skill1.skillIndex - skill2.skillIndex; });
            return skills;
        }

        /// <summary>
        /// 获取一个英雄的第一个超必杀技
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public int GetDefualtTerminateSkillId(int heroId)
        {
            // Returns the first row in table list order with a positive skillIndex and terminate
            // kind, or 0 when none exists.
            List<DictHeroSkill.Model> models = Skill.GetListModel(heroId);
            foreach (DictHeroSkill.Model model in models)
            {
                if (model.skillIndex > 0 && model.kind == (int)SkillKindEnum.TerminateSkill)
                {
                    return model.id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取某种技能生成在等级为level 附加等级为extralevel时的Skill数据对象
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="level"></param>
        /// <param name="extralevel"></param>
        /// <returns></returns>
        public Skill GenerateHeroSkillForLevel(Skill skill, int level , int extralevel)
        {
            // Returns null for a null skill or a level outside 0 to GetMaxLevel(); otherwise it
            // builds a detached copy with the given levels, storing extralevel without clamping.
            if (skill == null)
            {
                return null;
            }
            if (level < 0 || level > skill.GetMaxLevel())
            {
                return null;
            }
            Skill new_skill = new Skill();
            new_skill.InitData(skill.HeroId, skill.Id, level, extralevel);
            return new_skill;
        }

        /// <summary>
        /// 更新英雄技能数据
        /// </summary>
        /// <param name="instHeroSkill"></param>
        /// <returns></returns>
        public Skill UpdateHeroSkill(InstHeroSkill instHeroSkill)
        {
            // GetSkillByHeroId redirects any terminate id to the hero's equipped terminate skill,
            // so the found skill can carry a different Id than the record.
            Skill skill = GetSkillByHeroId(instHeroSkill.heroId, instHeroSkill.skillId);
            if (skill != null)
            {
                bool isChangeSkill = false;
                if (skill.Id != instHeroSkill.skillId)
                {
                    isChangeSkill = true;      
                }
                // Rekeys the hero's dictionary before UpdateData changes the Id: with 501
                // equipped, a record for 502 moves the entry from key 501 to key 502.
                if (isChangeSkill)
                {
                    Dictionary<int, Skill> skillDic = GetSkillsByHeroId(skill.HeroId);
                    skillDic.Remove(skill.Id);
                    skillDic.Add(instHeroSkill.skillId , skill);
                }
                // Reinitializes from the record and recomputes attributes; a record with no
                // matching skill returns null and creates nothing.
                skill.UpdateData(instHeroSkill);
            }
            return skill;
        }

        public Dictionary<int, Skill> UpdateHeroSkills(List<InstHeroSkill> instHeroSkills)
        {
            // Collects the updated skills by id; records whose skill is not found are omitted, and
            // two records resolving to the same id make Add throw.
            Dictionary<int, Skill> skills = new Dictionary<int,Skill>();
            foreach (InstHeroSkill inst_heroskill in instHeroSkills)
            {
                Skill skill = UpdateHeroSkill(inst_heroskill);
                if (skill != null)
                {
                    skills.Add(skill.Id , skill);
                }
            }
            return skills;
        }
        #endregion

        #region 获取数据相关

        /// <summary>
        /// 获取英雄的某个技能
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public Skill GetSkillByHeroId(int heroId, int skillId)
        {
            Dictionary<int, Skill> skills = GetSkillsByHeroId(heroId);
            int curSkillId = skillId;
            // Terminate skills are looked up by the hero's equipped terminate id, whichever
            // terminate id was asked for; with none equipped the key is 0.
            if (Skill.GetSkillKind(skillId) == SkillKindEnum.TerminateSkill)
            {
                curSkillId = GetHeroCurTerminateSkillId(heroId);
            }
            if (skills.ContainsKey(curSkillId))
            {
                return skills[curSkillId];
            }
            return null;
        }

        /// <summary>
        /// 获取英雄的所有技能
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public Dictionary<int, Skill> GetSkillsByHeroId(int heroId)
        {
            // An unknown hero gets a new empty dictionary, so changes made to it are not kept
            // anywhere.
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                return hero.Skills;
            }
            return new Dictionary<int, Skill>();
        }

        /// <summary>
        /// 获取指定技能种类的技能
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public List<Skill> GetSkillListByKind(int heroId, SkillKindEnum kind)
        {
            // Reads the hero's current skills, filters them by the kind in each table row and
            // sorts them ascending by skillIndex.
            List<Skill> skillsInKind = new List<Skill>();
            Dictionary<int, Skill> skills = GetSkillsByHeroId(heroId);
            foreach (Skill skill in skills.Values)
            {
                if (skill.GetKind() == kind)
                {
                    skillsInKind.Add(skill);
                }
            }
            skillsInKind.Sort(delegate(Skill skill1, Skill skill2) { return skill1.Model.skillIndex - skill2.Model.skillIndex; });
            return skillsInKind;
        }

        /// <summary>
        /// 获取英雄当前装备的超必杀技能Id
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public int GetHeroCurTerminateSkillId(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                // Position 0 of SkillPos holds the equipped terminate skill; 0 is returned when
                // the hero, its SkillPos or that key is missing.
                Dictionary<int, int> skillpos = hero.SkillPos;
                if (skillpos!=null && skillpos.ContainsKey(0))
                {
                    return skillpos[0];
                }
            }
            return 0;
        }
        #endregion

        #region 升级相关

        /// <summary>
        /// 判断使该英雄的某个技能可升级
        /// 判断如下条件：
        /// 1. 系统解锁
        /// 2. 技能已解锁
        /// 3. 技能未满级
        /// 4. 升级技能不能比英雄等级高
        /// 5. 金币不足
        /// 6. 技能点不足
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public bool IsCanSkillLevelUp(int heroId , int skillId)
        {
            // True only when both the POWER_UP and SKILL modules are unlocked, the skill exists,
            // is unlocked and passes Skill.IsCanLevelUp.
            bool ret = false;

            // 是否解锁 升级功能
            if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POWER_UP) && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
            {
                Skill skill = GetSkillByHeroId(heroId, skillId);
                if (skill != null)
                {
                    ret = skill.IsUnlock() && skill.IsCanLevelUp();
                    return ret;
                }
            }
            return ret;
        }

        #endregion

        #region 玩家技能相关

        /// <summary>
        /// 获取英雄技能状态信息：
        /// 获得琦玉活跃技能数量
        /// 获得琦玉附加技能数量
        /// 获得琦玉超必杀技等级
        /// 获得琦玉活跃技能等级综合
        /// 获得琦玉超必杀技能等级
        /// 
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        public struct SkillStateInfos
        {
            /// <summary>
            /// activeSkillNum counts unlocked active skills and passiveSkillSkillNum counts
            /// unlocked passive skills.
            /// </summary>
            public int activeSkillNum;
            public int passiveSkillSkillNum;
            /// <summary>
            /// skillIndex of an unlocked terminate skill, 0 when none; with several, the last one
            /// enumerated wins.
            /// </summary>
            public int terminateSkillState;
            /// <summary>
            /// Sum of Level, base plus extra, over unlocked active skills only; passive skills add
            /// no levels.
            /// </summary>
            public int normalSkillLevelSum;
            public int terminateSkillLevelSum;
        }
        public SkillStateInfos GetHeroSkillStateInfos(Hero hero)
        {
            SkillStateInfos stateinfos;
            // Each field is assigned before use because the struct local is declared without new.
            stateinfos.activeSkillNum = 0;
            stateinfos.passiveSkillSkillNum = 0;
            stateinfos.terminateSkillState = 0;
            stateinfos.normalSkillLevelSum = 0;
            stateinfos.terminateSkillLevelSum = 0;

            // The hero itself must be non-null; a null Skills dictionary yields all zeros.
            if (hero.Skills != null)
            {
                foreach (var skill in hero.Skills.Values)
                {
                    switch (skill.GetKind())
                    {
                        case SkillKindEnum.ActiveSkill:
                            if (skill.IsUnlock())
                            {
                                stateinfos.activeSkillNum += 1;
                                stateinfos.normalSkillLevelSum += skill.Level;
                            }
                            break;
                        case SkillKindEnum.PassiveSkill:
                            if (skill.IsUnlock())
                            {
                                stateinfos.passiveSkillSkillNum += 1;
                            }
                            break;
                        case SkillKindEnum.TerminateSkill:
                            if (skill.IsUnlock())
                            {
                                stateinfos.terminateSkillState = skill.Model.skillIndex;
                                stateinfos.terminateSkillLevelSum += skill.Level;
                            }
                            break;
                    }

                }
            }
            return stateinfos;
        }
        #endregion

        #region 个人事件网络请求分发
        /// <summary>
        /// 升级技能
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void LevelUp(int heroId , int skillId, int levelUpCount, LogicDelegate callBack, object customData)
        {
            // The callback and customData travel in NetCustom and come back as userCustomData in
            // the response handler.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpLevelUp(heroId, skillId, levelUpCount, netCustom);
        }

        /// <summary>
        /// 改变英雄技能装备位置请求
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId">三个装备技能的id</param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void ChangeHeroSkillPos(int heroId, Dictionary<int, int> skillPos, LogicDelegate callBack, object customData)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpChangeHeroSkillPos(heroId, skillPos, netCustom);
        }

        /// <summary>
        /// 判断英雄的技能装备状态是否一致的
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public bool IsHeroSkillPosSame(int heroId, Dictionary<int, int> skillPos)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            // The hero must exist; the comparison itself is done by Hero.IsSkillPosSame.
            return hero.IsSkillPosSame(skillPos);
        }
        #endregion

        #region 网络请求相关

        /// <summary>
        /// 提升英雄技能等级请求
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <param name="customData"></param>
        private void SendHttpLevelUp(int heroId, int skillId, int levelUpCount, NetCustom customData)
        {
            // 发包
            CSHeroSkillUpLevel kPacket = new CSHeroSkillUpLevel();
            kPacket.heroId = heroId;
            kPacket.skillId = skillId;
            // levelCount asks for several levels in one request.
            kPacket.levelCount = levelUpCount;

            NetManager.Instance.SendHttp(OpDefine.CSHeroSkillUpLevel,
                kPacket, OnSendHttpLevelUp, customData);
        }

        /// <summary>
        /// 提升英雄技能等级回复
        /// </summary>
        /// <param name="kReceivedPacket"></param>
        private void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom kNetCustom = (NetCustom)(receiveData.userCustomData);
            if (bSuccess)
            {
                // On success, skill points are applied before skills, positions only when the
                // server flags a change, and the caller's callback runs last with SUCCESS.
                SCHeroSkillUpLevel kPacket = (SCHeroSkillUpLevel)(receiveData.GetPacketBody(OpDefine.SCHeroSkillUpLevel));

                // 更新技能点, 技能
                SkillPointManager.Instance.CurPlayerSkillPoint.UpdateData(kPacket.skillPoint);
                UpdateHeroSkills(kPacket.instHeroSkill);

                //更新技能装备位置
                if (kPacket.skillPosChange)
                {
                    // The hero id comes from the request body kept on receiveData.sendPackt.
                    CSHeroSkillUpLevel kPacket1 = (CSHeroSkillUpLevel)receiveData.sendPackt.kBody;
                    int heroId = kPacket1.heroId;
                    Hero hero = HeroManager.Instance.GetHero(heroId);
                    hero.UpdateHeroSkillPos(kPacket.instHeroSkillPos);
                }

                if (kNetCustom.customDelegate != null)
                {
                    ((LogicDelegate)(kNetCustom.customDelegate))(LogicCommon.SUCCESS, null, kNetCustom.customObj);
                }
            }
            else
            {
                // Failures go to LogicCommon.HandleNetError together with the caller's NetCustom.
                LogicCommon.HandleNetError(receiveData, kNetCustom);
            }
        }

        /// <summary>
        /// 改变英雄技能装备相级请求
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillPos"></param>
        /// <param name="customData"></param>
        private void SendHttpChangeHeroSkillPos(int heroId, Dictionary<int, int> skillPos, NetCustom customData)
        {
            // 发包
            CSChangeHeroSkillPos kPacket = new CSChangeHeroSkillPos();
            kPacket.heroId = heroId;
            // Each dictionary entry becomes one InstHeroSkillPos from index to skillId; index 0 is
            // the slot GetHeroCurTerminateSkillId reads.
            foreach (var pos in skillPos)
            {
                InstHeroSkillPos instPos = new InstHeroSkillPos();
                instPos.heroId = heroId;
                instPos.index = pos.Key;
                instPos.skillId = pos.Value;
                kPacket.instHeroSkillPos.Add(instPos);
            }
            NetManager.Instance.SendHttp(OpDefine.CSChangeHeroSkillPos,
                kPacket, OnSendHttpChangeHeroSkillPos, customData);
        }

        /// <summary>
        /// 改变英雄技能装备相级回复
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpChangeHeroSkillPos(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom kNetCustom = (NetCustom)(receiveData.userCustomData);
            if (bSuccess)
            {
                SCChangeHeroSkillPos kPacket = (SCChangeHeroSkillPos)(receiveData.GetPacketBody(OpDefine.SCChangeHeroSkillPos));

                CSChangeHeroSkillPos kPacket1 = (CSChangeHeroSkillPos)receiveData.sendPackt.kBody;
                int heroId = kPacket1.heroId;
                Hero hero = HeroManager.Instance.GetHero(heroId);
                // Applies the positions returned by the server, not the ones in the request.
                hero.UpdateHeroSkillPos(kPacket.instHeroSkillPos);

                if (kNetCustom.customDelegate != null)
                {
                    ((LogicDelegate)(kNetCustom.customDelegate))(LogicCommon.SUCCESS, null, kNetCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, kNetCustom);
            }
        }

        #endregion

        #region 大事件 EVENT_TO_LISTEN

        /// <summary>
        /// 养成大事件 =技能属性发生变化时 = 通知后端的RoleManager英雄技能发生变化
        /// </summary>
        /// <param name="heroid"></param>
        public void SkillChangeEvent(int heroid ,Dictionary<int,Skill> skills)
        {
            // Collects unlocked skills as id to Level, base plus extra, for the scene event.
            Dictionary<int, int> BattleSkill = new Dictionary<int, int>();
            foreach (Skill skill in skills.Values)
            {
                if (!BattleSkill.ContainsKey(skill.Id) || skill.HeroId == heroid)
                {
                    if (skill.IsUnlock())
                    {
                        BattleSkill.Add(skill.Id, skill.Level);
                    }
                }
            }

            var eSkillChange = new SceneEvent_GrowTogic_SkillChange();
            eSkillChange.heroid = heroid;
            // The event receives its own copy of the collected dictionary.
            eSkillChange.skills = new Dictionary<int, int>(BattleSkill);
            SceneEventManager.SendEvent(eSkillChange);
        }


        /// <summary>
        /// 养成大事件 = 技能装备位置发生变化
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillpos"></param>
        public void SkillPosChangeEvent(int heroId, Dictionary<int,int> skillpos)
        {
            var eSkillPosChange = new SceneEvent_GrowToLogic_SkillPoschange();
            eSkillPosChange.heroid = heroId;
            // Copies skillpos so later changes by the caller do not alter the sent event.
            eSkillPosChange.allUsingSkill = new Dictionary<int, int>(skillpos);
            SceneEventManager.SendEvent(eSkillPosChange);
        }

        #endregion
    }
}
