/*
 * Holds one release step of a skill. InitData reads the release table row, builds its default
 * buffs and summons, and parses the self-target argument; GetTargets and SelectTarget then choose
 * the heroes it hits. Target choice can reuse the targets of preCast, the cast before it in a
 * chain, and falls back to a second strategy when none of those are still in range. The chosen
 * range centre and direction are kept in realRangeCenter and realDir, which OnDrawGizmos reads to
 * draw the shape. BeforeCast, Casting and EndCast move castStage through its stages, and Clear
 * puts it back to NONE.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Battle.Engine;

namespace Battle.Engine
{
    public class SkillCast
    {
        /// <summary>
        /// dict_model keeps the table row as fetched; modelData holds the result of its Clone and
        /// is what every getter and selection step reads.
        /// </summary>
        public DictHeroSkillRelease.Model dict_model;
        public DictHeroSkillRelease.Model modelData;

        /// <summary>
        /// 技能本身buff
        /// </summary>
        public List<EngineBuff> buffers;

        /// <summary>
        /// 技能下的默认buff
        /// </summary>
        public List<EngineBuff> defaultBuffs;//这些buff会跟随技能释放而添加 一般为lockbuff
        /// <summary>
        /// Holds one EngineSummon per entry of modelData.summonID, each built in InitData for the
        /// caster hero at the skill's level.
        /// </summary>
        public List<EngineSummon> summons;

        /// <summary>
        /// 标记是否最后一次cast
        /// </summary>
        public bool IsLastCast = false;
        public bool IsLastDamageCast = false;//标记是否最后一次造成伤害的cast
        public EngienSkill owner;

        /// <summary>
        /// 这个cast确定的攻击目标
        /// </summary>
        public List<EngineHero> targets;

        /// <summary>
        /// cast当前阶段
        /// </summary>
        public CastStage castStage;

        /// <summary>
        /// 单次释放的目标
        /// </summary>
        protected List<EngineHero> singleTargets;

        /// <summary>
        /// 独立目标选择list，与其他技能选择目标相独立
        /// </summary>
        protected List<EngineHero> exclusiveHeros;

        /// <summary>
        /// 攻击预cast
        /// </summary>
        public SkillCast preCast;

        /// <summary>
        /// 这次cast的矫正过的中心点
        /// </summary>
        public Vector3 realRangeCenter;

        /// <summary>
        /// 这次cast矫正过的方向
        /// </summary>
        public Vector3 realDir;

        /// <summary>
        /// 这次释放的范围类型
        /// </summary>
        public ReleaseRangeType releaseRangeType;

        /// <summary>
        /// 用在爆炸范围哪的爆炸半径，哪个buff用的，这个变量肯定是buff设置
        /// </summary>
        public double bombRadius;
        /// <summary>
        /// Set by parsing selfTtargetArge in InitData: true means selfTargetMoveSpeed was filled,
        /// false means selfTargetMoveDuration was; the other field is left unchanged.
        /// </summary>
        public bool hasSpeedVal;
        public double selfTargetMoveSpeed;
        public double selfTargetMoveDuration;

        public double releasetime
        {
            get
            {
                // Table release time scaled by the skill's time factor, e.g. 1.2 with a factor of
                // 2 gives 0.6.
                return modelData.releasetime / owner.SkillTimeFactor;
            }
        }

        /// <summary>
        /// 技能释放 的模型数据，也是定的group数据，group只是一个壳子
        /// </summary>
        public DictHeroSkillReleaseProject.Model projectData
        {
            get
            {
                // Looked up in the project table on each access by modelData.projectID; nothing is
                // cached.
                return manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseProject.GetModel(modelData.projectID);
            }
        }

        /// <summary>
        /// Timer handles for keep-release behaviour; KeepReleaseEndTime only clears keepRelease and
        /// does not touch these handles.
        /// </summary>
        public TimeEnentHandler keepDetectEventHandler;
        public TimeEnentHandler keepReleaseEndTimeHandler;
        public bool keepRelease = false;

        public EngineManager manager
        {
            get
            {
                return owner.manager;
            }
        }

        /// <summary>
        /// 判断该cast会产生的buff，是否选择边界目标，效果范围数值处理
        /// </summary>
        public double effectRangeOrLength
        {
            get
            {
                // effectRangeParam must have at least two entries: index 0 is read here as radius
                // or length, and index 1 below as angle or width.
                return modelData.effectRangeParam[0];
            }
        }

        public double effectAngleOrWidth
        {
            get
            {
                return modelData.effectRangeParam[1];
            }
        }

        public void InitData(int releaseId, EngienSkill owner, double extraVal = -1,bool valueFromServer = false)
        {
            // owner must be set first, because the manager property reads owner.manager for every
            // table lookup that follows.
            this.owner = owner;
            this.dict_model = manager.currentTableDataUtil.dictDataManager.dictHeroSkillRelease.GetModel(releaseId);
            modelData = this.dict_model.Clone();
            // effectRangeType is cast straight to ReleaseRangeType and feeds every range test in
            // target selection.
            releaseRangeType = (ReleaseRangeType)modelData.effectRangeType;
            targets = new List<EngineHero>();
            singleTargets = new List<EngineHero>();
            exclusiveHeros = new List<EngineHero>();
            //追加默认buff 为了识别readyparam buff 和 普通buff
            buffers = new List<EngineBuff>();
            defaultBuffs = new List<EngineBuff>();

            // Each buff id becomes a buff created from its buffClass, initialised at the skill
            // level and given extraVal (default -1) together with valueFromServer; ids missing
            // from the buff table are skipped.
            foreach (int buffId in modelData.buffid)
            {
                var bufdata = manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseBuff.GetModel(buffId);
                if (bufdata == null)
                {
                    continue;
                }
                var readyParamBuff = BufferFactory.CreateBuffer((BufferClassId)bufdata.buffClass);
                readyParamBuff.InitData(owner.manager, bufdata.id, owner.level);
                readyParamBuff.SetBuffValue(extraVal, valueFromServer);
                defaultBuffs.Add(readyParamBuff); 
            }

            // buffers starts out holding the same buff objects as defaultBuffs, so DeleteBuffById
            // later removes a buff from buffers while defaultBuffs still lists it.
            buffers.AddRange(defaultBuffs);

            summons = new List<EngineSummon>();
            foreach (int summonid in modelData.summonID)
            {
                var summondata = manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseSummon.GetModel(summonid);
                var summon = new EngineSummon();
                // The summon is built for the hero that owns the skill, using the row's
                // heroSRSummonID rather than the summonID from the release row.
                summon.InitData(owner.owner, summondata.heroSRSummonID, owner.level);
                summons.Add(summon);
            }

            // The argument has the form key:value. For example, speed:3.5 sets hasSpeedVal and a
            // speed of 3.5, while any other key, such as time:2, sets a duration of 2.
            // double.Parse throws if the value part is not a number.
            if (!string.IsNullOrEmpty(modelData.selfTtargetArge))
            {
                var splits = CommonUtil.GetSplitString(modelData.selfTtargetArge, ':');
                if (splits[0] == "speed")
                {
                    hasSpeedVal = true;
                    selfTargetMoveSpeed = double.Parse(splits[1]);
                }
                else
                {
                    hasSpeedVal = false;
                    selfTargetMoveDuration = double.Parse(splits[1]);
                }
            }
        }

        public  void KeepReleaseEndTime()
        {
            keepRelease = false;
        }

        /// <summary>
        /// Delegates to the owning skill, which receives this cast.
        /// </summary>
        public void Cast()
        {
            owner.Cast(this);
        }

        /// <summary>
        /// owner 修正释放方向，不该动了， 这里的方向移动，直接透传到前端了
        /// </summary>
        public void CorrectCastDirection()
        {
            //朝向固定，不需要重设朝向
            if (modelData.directionType == (int)DirectionType.LOOK_FORWARD)
                return;
            // A logic target direction on the caster wins over any target-based facing.
            if (owner.owner.logicTargetDir != Vector3.zero)
            {
                owner.owner.Forward = owner.owner.logicTargetDir;
                return;
            }
            // Otherwise face the skill's beginTarget if it is among the targets, else the first
            // target; with no targets the facing is left as it is.
            if (targets.Count > 0)
            {
                var index = -1;
                if (owner.beginTarget!=null)
                {
                    index =targets.IndexOf(owner.beginTarget);
                }
                if (index == -1)
                {
                    index = 0;
                }
                if (owner.owner != targets[index])
                {
                    var dir = targets[index].LocalPosition - owner.owner.LocalPosition;
                    // The offset is flattened to the ground plane; if the target stands at the
                    // caster's x and z, the zero vector is skipped instead of being used as a
                    // forward.
                    dir.y = 0;
                    if (dir== Vector3.zero)
                    {
                        return;
                    }
                    owner.owner.Forward = new Vector3(dir.x, 0, dir.z);
                }
            }
        }

        /// <summary>
        /// 获取预备目标 用于前置确认后续cast施放目标
        /// </summary>
        /// <param name="cast"></param>
        /// <returns></returns>
        public static List<EngineHero> GetPreCastTargets(SkillCast cast)
        {
            // Builds a new list, so callers can change it without changing preCast.targets. Heroes
            // flagged IsInValid are dropped, and a cast with no preCast gives an empty list.
            var result = new List<EngineHero>();
            if (cast.preCast == null)
            {
                return result;
            }
            for (var i = 0; i < cast.preCast.targets.Count; i++)
            {
                if (cast.preCast.targets[i].IsInValid)
                {
                    continue;
                }
                result.Add(cast.preCast.targets[i]);
            }
            return result;
        }

        private void ClearTargets()
        {
            if (targets != null)
            {
                targets.Clear();
            }
        }

        /// <summary>
        /// 获得最终的targetList
        /// </summary>
        /// <returns></returns>
        public List<EngineHero> GetTargets(List<EngineHero> exclusiveSelectHeros = null)
        {
            // Returns the singleTargets field itself, which the next call clears at its start, so
            // callers that keep the list will see it change.
            var strategy = (SelectTargetStrategy)modelData.selectTargetStrategyType;

            //评估预备范围中心点单体释放数据
            if (singleTargets != null)
            {
                singleTargets.Clear();
                //绩优预备范围中心点的释放逻辑
                if (strategy == SelectTargetStrategy.SAME_AS_BEFORE)
                {
                    // SAME_AS_BEFORE keeps only those previous targets that are still inside this
                    // cast's range shape, measured from the offset centre.
                    singleTargets.AddRange(GetPreCastTargets(this));

                    realRangeCenter = owner.owner.DistanceToPoint(modelData.effectRangeOffsetDistance, modelData.effectRangeOffsetAngle, out realDir);
                    // The centre is passed through the move-collide check and written back into
                    // realRangeCenter before the range test uses it.
                    CommonUtil.PositionOnMoveCollideValidate(realRangeCenter, out realRangeCenter);

                    // Walking backwards lets RemoveAt drop entries without skipping the one after
                    // each removal.
                    for (var i = singleTargets.Count - 1; i >= 0; i--)
                    {
                        if (!manager.IsHeroInSpace(singleTargets[i], realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, releaseRangeType))
                        {
                            singleTargets.RemoveAt(i);

                        }

                    }
                    if (singleTargets.Count > 0)
                    {
                        return singleTargets;
                    }
                    else
                    {//修改为释放范围内目标的二选策略
                        // If no previous target survives, the table's second strategy is used and
                        // selection falls through to the exclusive-list step below.
                        strategy = (SelectTargetStrategy)modelData.selectSecondTargetObjType;
                    }
                }
            }

            //评估独立目标选择数据
            if (exclusiveHeros != null)
            {
                exclusiveHeros.Clear();
                // SelectExclusiveStrategy 1 excludes the previous cast's targets, and 2 excludes
                // the targets of every cast along the preCast chain; any other value adds nothing
                // from the chain.
                if(modelData.SelectExclusiveStrategy == 1)
                {
                    //上此英雄
                    exclusiveHeros.AddRange(GetPreCastTargets(this));
                }
                else if(modelData.SelectExclusiveStrategy == 2)
                {
                    //上此技能集 
                    SkillCast skillcast = this;
                    // The loop starts at this cast, so its first pass collects this.preCast's
                    // targets; the counter stops it after 11 passes even if the chain is longer or
                    // loops back on itself.
                    int ts = 0;
                    while(skillcast != null)
                    {
                        exclusiveHeros.AddRange(GetPreCastTargets(skillcast));
                        skillcast = skillcast.preCast;
                        ts++;

                        if(ts > 10)
                        {
                            break;
                        }
                    }
                }
                // Heroes passed in by the caller are excluded as well.
                if(exclusiveSelectHeros != null)
                {
                    exclusiveHeros.AddRange(exclusiveSelectHeros);
                }
                // singleTargets is replaced by the list SelectTarget returns, which for ALL and
                // ALL_ALL is a list obtained from the manager.
                singleTargets = SelectTarget(strategy, (TargetType)modelData.selectTargetObjType, exclusiveHeros);
            }
            return singleTargets;
        }

        /// <summary>
        /// 根据攻击策略， 确定目标对象
        /// </summary>
        /// <param name="strategy">Strategy.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="exclusiveHeros">Exclusive heros.</param>
        public List<EngineHero> SelectTarget(SelectTargetStrategy strategy, TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            // Centre and direction are recomputed from the caster's offset on every call; several
            // strategies then move realRangeCenter onto the chosen hero.
            realRangeCenter = owner.owner.DistanceToPoint(modelData.effectRangeOffsetDistance, modelData.effectRangeOffsetAngle, out realDir);
            var herosInSkillRangeResult = new List<EngineHero>();
            herosInSkillRangeResult.Clear();
            EngineHero fastestTarget = null;//速度最快的英雄
            // NONE and SELF return before any range, height or enemy filtering, and SELF gives
            // just the caster.
            switch (targetType)
            {
                case TargetType.NONE:
                    return herosInSkillRangeResult;
                case TargetType.SELF:
                    herosInSkillRangeResult.Add(owner.owner);
                    return herosInSkillRangeResult;
            }
            //目前这个validheros 没有区分砖头，都是传的英雄
            var validHeros = manager.GetValidHerosByTargetType(owner.owner, targetType, exclusiveHeros);
            switch (strategy)
            {
                // The caster's ConditionTarget is taken when it is still valid and inside the
                // range shape; it is not checked against validHeros. Otherwise the candidate in
                // range nearest the caster is taken.
                case SelectTargetStrategy.LOCK_HERO_TARGET:
                    //if条件里的特殊情况调用priorstrategy 找最近的
                    if (owner.owner.ConditionTarget != null && !owner.owner.ConditionTarget.IsInValid && manager.IsHeroInSpace(owner.owner.ConditionTarget, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, releaseRangeType))
                    {
                        herosInSkillRangeResult.Add(owner.owner.ConditionTarget);
                        realRangeCenter = owner.owner.ConditionTarget.LocalPosition;
                    }
                    if (herosInSkillRangeResult.Count <= 0)
                    {
                        fastestTarget = manager.GetNearestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                        if (fastestTarget != null)
                        {
                            herosInSkillRangeResult.Add(fastestTarget);
                            realRangeCenter = fastestTarget.LocalPosition;
                        }
                    }
                    break;
                // MOST_NEED_ANGER selects no one, so the result stays empty; the same holds for
                // any strategy without a case here.
                case SelectTargetStrategy.MOST_NEED_ANGER:
                    break;
                // The single candidate in range chosen by the manager's hp ratio rule becomes the
                // target and the new centre.
                case SelectTargetStrategy.RANGE_HP_RATIO_LEAST:
                    fastestTarget = manager.GetRangeHpRadioLeast(owner.owner, validHeros, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult.Add(fastestTarget);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                case SelectTargetStrategy.RANGE_HP_RATIO_LEAST2:
                    //基于 RANGE_HP_RATIO_LEAST 的逻辑，生成的次逻辑
                    EngineHero fastestTarget2 = null;
                    // The first pick is appended to the exclusiveHeros list passed in (from
                    // GetTargets, this cast's own field), and then a second pick is requested. The
                    // result is empty if the first pick is null, otherwise it holds one or two
                    // heroes; realRangeCenter is not moved here.
                    fastestTarget = manager.GetRangeHpRadioLeast(owner.owner, validHeros, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        //联动另一个共通的功能（做一个假的上个目标，来保证两个技能不会攻击到同一个上面）
                        exclusiveHeros.Add(fastestTarget);
                        fastestTarget2 = manager.GetRangeHpRadioLeast2(owner.owner, validHeros, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, releaseRangeType);
                        herosInSkillRangeResult.Add(fastestTarget);
                        if(fastestTarget2 != null)
                        {
                            herosInSkillRangeResult.Add(fastestTarget2);
                        }
                    }
                    break;
                // The result is the validHeros list itself, so the height filter and enemy removal
                // below modify that list.
                case SelectTargetStrategy.ALL:
                    herosInSkillRangeResult = validHeros;
                    break;
                // Every hero from the manager's initial attack data, with no range arguments; the
                // filters below act on the returned list.
                case SelectTargetStrategy.ALL_ALL:
                    herosInSkillRangeResult = manager.GetInitAttackData();
                    break;
                // Picks the lowest absolute hp in range, not a ratio. The strict comparison keeps
                // the first of equal values, e.g. hp 50, 30, 30 picks the first 30.
                case SelectTargetStrategy.RANGE_HP_LEAST:
                    herosInSkillRangeResult = manager.GetHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    var ratio = double.MaxValue;
                    foreach (var hero in herosInSkillRangeResult)
                    {

                        if (hero.heroAttribtueManager.hp < ratio)
                        {
                            ratio = hero.heroAttribtueManager.hp;
                            fastestTarget = hero;
                        }
                    }
                    // The list returned by the range query is cleared and reused to hold only the
                    // chosen hero.
                    herosInSkillRangeResult.Clear();
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult.Add(fastestTarget);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                case SelectTargetStrategy.RANGE:
                    herosInSkillRangeResult = manager.GetHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    break;
                case SelectTargetStrategy.RANGE_SINGE_NEAREST:
                    fastestTarget = manager.GetNearestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult.Add(fastestTarget);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                // Same as the nearest pick, but when no candidate is in range the caster itself
                // becomes the target and the centre.
                case SelectTargetStrategy.RANGE_SINGE_NEAREST_LAST_ME:
                    fastestTarget = manager.GetNearestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult.Add(fastestTarget);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    else
                    {
                        herosInSkillRangeResult.Add(owner.owner);
                        realRangeCenter = owner.owner.LocalPosition;
                    }
                    break;
                // One random candidate from the range; RANDOM_OF_RANGE_TWO asks for two.
                case SelectTargetStrategy.RANDOM_OF_RANGE:
                    herosInSkillRangeResult = owner.owner.GetRandomHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, 1, releaseRangeType);
                    break;
                case SelectTargetStrategy.RANDOM_OF_RANGE_TWO:
                    herosInSkillRangeResult = owner.owner.GetRandomHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, 2, releaseRangeType);
                    break;
                // The manager picks the fastest candidate in range as the single target.
                case SelectTargetStrategy.RANGE_SINGE_FAST:
                    fastestTarget = manager.GetFastestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult.Add(fastestTarget);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                // The nearest candidate in range becomes the centre of a full circle of radius
                // bombRadius, and every candidate inside that circle is hit; with no nearest
                // candidate the result stays empty.
                case SelectTargetStrategy.RANGE_SINGE_NEAREST_RANGE:
                    fastestTarget = manager.GetNearestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult = manager.GetHerosByRange(fastestTarget.LocalPosition, bombRadius, 360, fastestTarget.Forward, validHeros, ReleaseRangeType.Circle);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                case SelectTargetStrategy.RANGE_SINGE_FAST_RANGE:
                    fastestTarget = manager.GetFastestHerosByRange(owner.owner.LocalPosition, realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult = manager.GetHerosByRange(fastestTarget.LocalPosition, bombRadius, 360, fastestTarget.Forward, validHeros, ReleaseRangeType.Circle);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                // As above, but the splash centre is one random candidate in range.
                case SelectTargetStrategy.RANGE_RANDOM_OF_RANGE:
                    herosInSkillRangeResult = owner.owner.GetRandomHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, 1, releaseRangeType);
                    if (herosInSkillRangeResult.Count > 0)
                    {
                        fastestTarget = herosInSkillRangeResult[0];
                    }
                    if (fastestTarget != null)
                    {
                        herosInSkillRangeResult = manager.GetHerosByRange(fastestTarget.LocalPosition, bombRadius, 360, fastestTarget.Forward, validHeros, ReleaseRangeType.Circle);
                        realRangeCenter = fastestTarget.LocalPosition;
                    }
                    break;
                case SelectTargetStrategy.RANGE_RANDOM_OF_RANGE_TWO:
                    //这个算法上个版本直接写死了为2,挨着的两个，作溅射范围
                    validHeros = owner.owner.GetRandomHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, 2, releaseRangeType);
                    // validHeros now holds only the random picks, up to two, and the splash circle
                    // around each pick searches that same list, so results come only from those
                    // picks; Contains keeps each hero once.
                    if (validHeros.Count > 0)
                    {
                        foreach (var hero in validHeros)
                        {
                            var rangeCenter = hero.LocalPosition;
                            var herosInSkillRangeTemp = manager.GetHerosByRange(rangeCenter, bombRadius, 360, hero.Forward, validHeros, ReleaseRangeType.Circle);
                            foreach (var one in herosInSkillRangeTemp)
                            {
                                if (!herosInSkillRangeResult.Contains(one))
                                {
                                    herosInSkillRangeResult.Add(one);
                                }
                            }
                        }
                    }
                    break;
                case SelectTargetStrategy.RANGE_OF_RANGE:
                    // Every candidate in range becomes a splash centre of radius bombRadius,
                    // searched among the in-range candidates with duplicates skipped;
                    // realRangeCenter stays at the offset centre.
                    validHeros = manager.GetHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, releaseRangeType);
                    if (validHeros.Count > 0)
                    {
                        foreach (var hero in validHeros)
                        {
                            var rangeCenter = hero.LocalPosition;
                            var herosInSkillRangeTemp = manager.GetHerosByRange(rangeCenter, bombRadius, 360, hero.Forward, validHeros, ReleaseRangeType.Circle);
                            foreach (var one in herosInSkillRangeTemp)
                            {
                                if (!herosInSkillRangeResult.Contains(one))
                                {
                                    herosInSkillRangeResult.Add(one);
                                }
                            }
                        }
                    }
                    break;
                // Unlike SELF, this adds the caster and then passes through the filters below, so
                // with an ENERMY target type the caster is removed and the result is empty.
                case SelectTargetStrategy.JUST_MAIN_HERO:
                    herosInSkillRangeResult.Add(owner.owner);
                    break;
                // The random count comes from selectRandomCount in the table row.
                case SelectTargetStrategy.RANDOM_OF_RANGE_X:
                    herosInSkillRangeResult = owner.owner.GetRandomHerosByRange(realRangeCenter, effectRangeOrLength, effectAngleOrWidth, realDir, validHeros, modelData.selectRandomCount, releaseRangeType);
                    break;
            }
            // Heroes whose height differs from the caster's by more than effectHeight are removed,
            // e.g. caster y 0, target y 3 and effectHeight 2 drops the target; the loop runs
            // backwards so removals don't skip entries.
            if (herosInSkillRangeResult != null)
            {
                for (var i = herosInSkillRangeResult.Count - 1;i>=0; i--)
                {
                    var hero = herosInSkillRangeResult[i];
                    var targetPos = hero.LocalPosition;
                    if (Mathf.Abs(targetPos.y - owner.owner.LocalPosition.y) > modelData.effectHeight)
                    {
                        herosInSkillRangeResult.RemoveAt(i);
                    }
                }
                // For enemy targeting, the caster is removed if a strategy put it in, such as the
                // fallback to the caster.
                if (targetType == TargetType.ENERMY)
                {
                    herosInSkillRangeResult.Remove(owner.owner);
                }
            }
            return herosInSkillRangeResult;
        }

        /// <summary>
        /// Clears targets, which later casts also read through preCast, so a chained cast sees this
        /// cast's targets only after they are set again.
        /// </summary>
        internal void BeforeCast()
        {
            castStage = CastStage.BEFORE;
            ClearTargets();
        }

        internal void EndCast()
        {
            castStage = CastStage.END;
        }

        internal void Casting()
        {
            castStage = CastStage.CASTING;
        }

        /// <summary>
        /// BeforeCast sets BEFORE, Casting sets CASTING, EndCast sets END and Clear sets NONE; none
        /// of them checks the current stage.
        /// </summary>
        public enum CastStage
        {
            NONE = 0,
            BEFORE = 1,
            CASTING = 2,
            END = 3
        }

        /// <summary>
        /// Returns the first buff in buffers whose table id matches, or null; defaultBuffs is not
        /// searched.
        /// </summary>
        public EngineBuff GetBuffById(int id)
        {
            foreach (var buff in buffers)
            {
                if (buff.modelData.id == id)
                {
                    return buff;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first matching buff, and only from buffers.
        /// </summary>
        public void DeleteBuffById(int id)
        {
            for (int i = 0; i < buffers.Count; i++)
            {
                if (buffers[i].modelData.id == id)
                {
                    buffers.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Only buffs still in buffers are levelled; summons keep the level given at InitData.
        /// </summary>
        public void LevelUp(int addlev)
        {
            foreach (var buff in buffers)
            {
                buff.LevelUp(addlev);
            }
        }

        /// <summary>
        /// Draws the shape from the last realRangeCenter and realDir, so it shows the most recent
        /// target selection.
        /// </summary>
        public void OnDrawGizmos()
        {
            Gizmos.color = new Color(1, 0, 0, 1);
            if (modelData.effectRangeType == (int)ReleaseRangeType.Sector)
            {
                // Sector edges are the direction rotated by plus and minus half the angle, e.g. 90
                // gives edges at 45 either side, with the centre line in green and a yellow circle
                // at full radius.
                var p1 = CommonUtil.Rotation(realDir, effectAngleOrWidth / 2);
                var p2 = CommonUtil.Rotation(realDir, -effectAngleOrWidth / 2);
                Gizmos.DrawLine(realRangeCenter, realRangeCenter + p1 * (float)effectRangeOrLength);
                Gizmos.DrawLine(realRangeCenter, realRangeCenter + p2 * (float)effectRangeOrLength);
                Gizmos.color = new Color(0, 1, 0, 1);
                Gizmos.DrawLine(realRangeCenter, realRangeCenter + realDir * (float)effectRangeOrLength);
                Gizmos.color = new Color(1, 1, 0, 1);
                Gizmos.DrawWireSphere(realRangeCenter, (float)effectRangeOrLength);
            }
            else
            {
                // Other range types are drawn as two parallel lines, each as long as the range
                // length, set half the width to either side along the direction rotated by 90.
                var p1 = realDir;
                var p2 = CommonUtil.Rotation(realDir, 90);
                Gizmos.DrawLine(realRangeCenter + p2 * (float)effectAngleOrWidth * .5f, realRangeCenter + p2 * (float)effectAngleOrWidth * .5f + p1 * (float)effectRangeOrLength);
                Gizmos.DrawLine(realRangeCenter - p2 * (float)effectAngleOrWidth * .5f, realRangeCenter - p2 * (float)effectAngleOrWidth * .5f + p1 * (float)effectRangeOrLength);
            }
        }

        /// <summary>
        /// Only the stage is reset; targets and buffs stay as they are.
        /// </summary>
        internal void Clear()
        {
            castStage = CastStage.NONE;
        }
    }
}
