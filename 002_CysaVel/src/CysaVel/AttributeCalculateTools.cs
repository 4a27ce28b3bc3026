/*
 * Static helpers that turn configuration-table rows and a hero's owned systems into attribute
 * values and a fight-power score. CalculateHeroAttribute builds each attribute's base value from
 * the hero model and its star and quality tables. CalculateHeroSumAttribute layers the bonus
 * sources on top of the base values it reads through hero.GetHeroAttribute. The per-source helpers
 * (equipment, title, skill, ride, ChongXue, ZhenYan, gather, XinJue, Chenghao, talisman, TongXuan)
 * each return attributes keyed by AttributeEnum. CalculateHeroFightPower reads summed attributes
 * through hero.GetSumAttribute, adds skill, equipment-star and per-battle-type table factors, and
 * returns one score per battle type. Many paths read the current player's ride, ZhenFas, title and
 * Chenghao list from UserManager, so that player state must be loaded before they run.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 属性计算工具
    /// </summary>
    public class AttributeCalculateTools
    {
        /// <summary>
        /// 计算佣兵战力
        /// </summary>
        /// <param name="hero">佣兵</param>
        /// <returns>佣兵战力</returns>
        public static HeroFightPower CalculateHeroFightPower(Hero hero)
        {
            // A null hero gives a null result, not a zero score, so callers must handle a missing
            // HeroFightPower.
            if (hero == null)
            {
                return null;
            }

            // The attribute-based part: weighted base stats scaled by one plus the weighted
            // secondary rates (see GetHeroSelfFightPower).
            double heroSelfFightPower = GetHeroSelfFightPower(hero);

            // The ride comes from the current player, not from the hero, so every hero gets the
            // same ride skill power. A missing or locked ride adds 0.
            double rideFightPower = GetRideFightPower(UserManager.Instance.CurPlayer.MyRide);

            double sumFightPower = heroSelfFightPower + rideFightPower;

            // Every weight and lookup list used below comes from this single parameter row.
            DictFightPower.Model paramModel = GetFightPowerModel();

            // Skill power is a lookup by skill count, not a sum over skills. The number of active
            // skills is used as an index, so 2 active skills picks activeSkillParams[2]. An index
            // past the end of a list logs an error and adds nothing from that list.
            double skillFightPower = 0.0f;
            SkillManager.SkillStateInfos skillInfos = SkillManager.Instance.GetHeroSkillStateInfos(hero);
            if (paramModel.activeSkillParams.Count > skillInfos.activeSkillNum)
            {
                skillFightPower += paramModel.activeSkillParams[skillInfos.activeSkillNum];
            }
            else
            {
                LogFact.Inst().LogError("error! invalid paramModel.activeSkillParams.Count < skillInfos.activeSkillNum");
            }

            // Passive skills use the same rule: their count indexes passiveSkillParams.
            if (paramModel.passiveSkillParams.Count > skillInfos.passiveSkillSkillNum)
            {
                skillFightPower += paramModel.passiveSkillParams[skillInfos.passiveSkillSkillNum];
            }
            else
            {
                LogFact.Inst().LogError("error! invalid paramModel.passiveSkillParams.Count < skillInfos.passiveSkillSkillNum");
            }

            // terminateSkillState is used directly as the index into terminateSkillParams, with
            // the same error path when it is out of range.
            if (paramModel.terminateSkillParams.Count > skillInfos.terminateSkillState)
            {
                skillFightPower += paramModel.terminateSkillParams[skillInfos.terminateSkillState];
            }
            else
            {
                LogFact.Inst().LogError("error! invalid skillInfos.terminateSkillState > paramModel.terminateSkillParams.Count");
            }

            // Skill levels add power linearly and apart from attributes. For example, a normal
            // level sum of 30 at rate 2 plus a terminate level sum of 5 at rate 10 gives 110.
            double skillLevelFightPower = skillInfos.normalSkillLevelSum * paramModel.normalSkillLevelRate + skillInfos.terminateSkillLevelSum * paramModel.terminateSkillLevelRate;

            // Star-up bonus of the equipment in the weapon slot, using that slot's own pair of
            // rates. It is 0 when the slot is empty or holds a normal equip.
            double weaponFightPower = GetSpecialEquipStarUpFightPower(
                hero,
                (int)DictPartEnum.Weapon,
                paramModel.weaponRate1,
                paramModel.weaponRate2
                );

            // The same star-up bonus for the cloth slot, with the cloth rates.
            double clothFightPower = GetSpecialEquipStarUpFightPower(
                hero,
                (int)DictPartEnum.Cloth,
                paramModel.clothRate1,
                paramModel.clothRate2
                );


            // 星魂装备部分的战力暂不计算
            double equipStarSoulFightPower = 0.0f;

            // The order of this array fixes the order of the values handed to
            // HeroFightPower.InitData, with All at index 0. The per-type helpers fall to their
            // default powerFactor column for All.
            DictBattleTypeEnum[] types = new DictBattleTypeEnum[] {
                DictBattleTypeEnum.All,
                DictBattleTypeEnum.Fuben,
                DictBattleTypeEnum.MMO,
                DictBattleTypeEnum.Arena,
                DictBattleTypeEnum.BreakThrough
            };

            // One integer score per battle type, filled in the same order as types.
            int[] fightPowers = new int[types.Length];

            for (int i = 0; i < types.Length; ++i)
            {
                // The ZhenFa part sums every unlocked ZhenYan of the player. It is not filtered by
                // hero, so it is the same for every hero within one battle type.
                double zhenfaFightPower = GetZhenFaFightPower(UserManager.Instance.CurPlayer.ZhenFas, types[i]);

                // The ChongXue and TongXuan parts depend on both the hero and the battle type, so
                // each type can give a different score.
                double chongxueFightPower = GetChongXueFightPower(hero, types[i]);

                double tongxuanFightPower = GetTongXuanFightPower(hero, types[i]);

                // sumFightPower already holds the self and ride parts. Only the three per-type
                // parts change from one loop pass to the next.
                double sumAllFightPower = sumFightPower + zhenfaFightPower + chongxueFightPower + tongxuanFightPower;

                // The attribute part is multiplied by the skill lookup and skillRate, so a skill
                // lookup of 0 wipes it out; the remaining parts are added flat. For example, 1000
                // × 1.5 × 0.8 = 1200, plus 110 + 50 + 30 gives 1390. The int cast truncates any
                // fraction.
                fightPowers[i] = (int)(
                                       sumAllFightPower * skillFightPower * paramModel.skillRate
                                       + skillLevelFightPower + weaponFightPower
                                       + clothFightPower + equipStarSoulFightPower
                                       );

                // Talisman power is added as a flat integer after truncation, and the amount is
                // the same for every battle type.
                if (hero.Talisman != null)
                {
                    fightPowers[i] += hero.Talisman.totalPower;
                }
            }

            HeroFightPower heroFightPower = new HeroFightPower();
            // The scores pass in the order of types, so InitData's reading must match that order.
            heroFightPower.InitData(fightPowers);

            return heroFightPower;
        }

        /// <summary>
        /// 获取战力参数模型
        /// </summary>
        /// <returns>战力参数模型</returns>
        private static DictFightPower.Model GetFightPowerModel()
        {
            // Always reads row 0 of the fight power table, and each caller looks it up again.
            return DictDataManager.Instance.dictFightPower.GetModel(0);
        }

        /// <summary>
        /// 按属性值计算战力
        /// </summary>
        /// <param name="hero">佣兵</param>
        /// <returns>佣兵战力</returns>
        private static double GetHeroSelfFightPower(Hero hero)
        {
            // A null hero counts as zero attribute power.
            if (hero == null)
            {
                return 0.0f;
            }

            DictFightPower.Model paramModel = GetFightPowerModel();


            double basicFightPower = 0.0f;

            // 基础属性要加成
            AttributeEnum[] basicattrEnums = new AttributeEnum[] {
                AttributeEnum.Hp,              // 生命
                hero.AttackAttribute,          // 攻击
                AttributeEnum.MagicDefence,    // 魔法防御
                AttributeEnum.PhysicsDefence   // 物理防御
            };
            // This array pairs by index with basicattrEnums above. hero.AttackAttribute puts in
            // whichever attack type the hero uses, so only one attack stat counts. A new stat
            // needs an entry at the same position in both arrays.
            double[] basicttrParams = new double[] {
                paramModel.hpParam,                 // 生命参数
                paramModel.attackParam,             // 攻击参数
                paramModel.magDefParam,             // 魔法防御参数
                paramModel.phyDefParam               // 物理防御参数
            };
            // basic power = Σ summed attribute × weight. Summed values come from
            // hero.GetSumAttribute and therefore include all bonus sources.
            for (int i = 0; i < basicattrEnums.Length; ++i)
            {
                Attribute attrValue = hero.GetSumAttribute(basicattrEnums[i]);
                basicFightPower += attrValue.Value * basicttrParams[i];
            }


            double viceFightPower = 0.0f;

            // 次要属性百分比加成
            AttributeEnum[] viceAttrEnums = new AttributeEnum[] {
                AttributeEnum.DamageRate,       // 伤害加成百分比
                AttributeEnum.Mitigate,         // 伤害减免百分比
                AttributeEnum.AccuRate,         // 命中率
                AttributeEnum.DodgeRate,        // 闪避率
                AttributeEnum.CriteRate,        // 暴击率
                AttributeEnum.AntiCriteRate,    // 反暴击率
                AttributeEnum.AntiBlockRate,    // 穿透率
                AttributeEnum.BlockRate         // 格挡率
            };
            // Eight weights, paired by index with the eight secondary attributes in viceAttrEnums.
            double[] viceAttrParams = new double[] {
                paramModel.damageParam,         // 伤害加成百分比参数
                paramModel.mtigateParam,        // 伤害减免百分比参数
                paramModel.accuParam,           // 命中率参数
                paramModel.dodgeParam,          // 闪避率参数
                paramModel.criteParam,          // 暴击率参数
                paramModel.antiCriteParam,      // 反暴击率参数
                paramModel.antiBlockParam,      // 穿透率
                paramModel.blockParam           // 格挡率
            };
            // The weighted secondary rates are summed into a single fraction that later scales the
            // basic power.
            for (int i = 0; i < viceAttrEnums.Length; ++i)
            {
                Attribute attrValue = hero.GetSumAttribute(viceAttrEnums[i]);
                viceFightPower += attrValue.Value * viceAttrParams[i];
            }


            // 根据次基础属性战力计算最终战力
            double sumFightPower = basicFightPower * (1.0f + viceFightPower);

            // The result is basic × (1 + vice). For example, basic power 5000 with a weighted vice
            // sum of 0.2 gives 6000. With vice at 0 the result is the plain basic power.
            return sumFightPower;
        }

        /// <summary>
        /// 获取坐骑基础战力
        /// </summary>
        /// <param name="ride">坐骑</param>
        /// <returns>基础战力</returns>
        public static double GetRideFightPower(Ride ride)
        {
            // A missing ride or a ride that is not unlocked contributes nothing.
            if (ride == null || !ride.IsUnlock())
            {
                return 0.0f;
            }

            double sumFightFower = 0f;
            // The ride's own skills and the skills of its current costume are both counted through
            // GetRideSkillFightPower. A null costume is skipped.
            sumFightFower += GetRideSkillFightPower(ride.GetSkills());
            if (ride.CurRideCustume != null)
            {
                sumFightFower += GetRideSkillFightPower(ride.CurRideCustume.Skills);
            }

            return sumFightFower;
        }

        /// <summary>
        /// Weights the ride's own summed base stats with the hero weights and then adds its skill
        /// power. Attack is always read as PhysicsAttack here, whatever a hero's attack type is.
        /// </summary>
        public static double GetRideFightAlongPower(Ride ride)
        {
            if (ride == null || !ride.IsUnlock())
            {
                return 0.0f;
            }

            DictFightPower.Model paramModel = GetFightPowerModel();

            double basicFightPower = 0.0f;

            // 基础属性要加成
            AttributeEnum[] basicattrEnums = new AttributeEnum[] {
                AttributeEnum.Hp,              // 生命
                AttributeEnum.PhysicsAttack,    // 攻击
                AttributeEnum.MagicDefence,    // 魔法防御
                AttributeEnum.PhysicsDefence   // 物理防御
            };
            // Paired by index with basicattrEnums, in the same order as in GetHeroSelfFightPower.
            double[] basicttrParams = new double[] {
                paramModel.hpParam,                 // 生命参数
                paramModel.attackParam,             // 攻击参数
                paramModel.magDefParam,             // 魔法防御参数
                paramModel.phyDefParam               // 物理防御参数
            };
            for (int i = 0; i < basicattrEnums.Length; ++i)
            {
                Attribute attrValue = ride.GetSumAttribute(basicattrEnums[i]);
                basicFightPower += attrValue.Value * basicttrParams[i];
            }

            // GetRideFightPower repeats the lock check and adds the ride and costume skill power
            // on top of the stat power.
            return basicFightPower + GetRideFightPower(ride);
        }

        /// <summary>
        /// 获取坐骑技能战力
        /// </summary>
        /// <param name="skills">坐骑技能列表</param>
        /// <returns>坐骑技能战力</returns>
        private static double GetRideSkillFightPower(List<RideSkill> skills)
        {
            // Each unlocked skill adds powerFactor × Level from its table row. For example, a
            // factor of 3.5 at level 4 adds 14. A skill with no table row adds nothing.
            double sumFightPower = 0.0f;

            for (int i = 0; i < skills.Count; ++i)
            {
                if (!skills[i].IsUnlock)
                {
                    // 未解锁的坐骑技能不计算战力
                    continue;
                }

                DictRideFightPower.Model model = DictDataManager.Instance.dictRideFightPower.GetModel(skills[i].Id);
                if (model != null)
                {
                    sumFightPower += model.powerFactor * skills[i].Level;
                }
            }

            return sumFightPower;
        }

        /// <summary>
        /// 获取阵法基础战力
        /// </summary>
        /// <param name="zhenfas">阵法列表</param>
        /// <param name="type">战力显示类型</param>
        /// <returns>基础战力</returns>
        private static double GetZhenFaFightPower(Dictionary<int, ZhenFa> zhenfas, DictBattleTypeEnum type)
        {
            // No ZhenFa map means no ZhenFa power.
            if (zhenfas == null)
            {
                return 0.0f;
            }

            double sumFightPower = 0.0f;

            foreach (ZhenFa zhenfa in zhenfas.Values)
            {
                // A locked ZhenFa skips all of its ZhenYans, whether or not they are unlocked
                // themselves.
                if (!zhenfa.IsUnlock())
                {
                    // 阵法没解锁，不计算其阵眼战力
                    continue;
                }

                foreach (ZhenYan zhenyan in zhenfa.ZhenYans.Values)
                {
                    if (!zhenyan.IsUnlock())
                    {
                        // 过滤阵眼未解锁阶段
                        continue;
                    }

                    // abilityFactor stays 0 when the ZhenYan has no table row, so that ZhenYan
                    // adds nothing.
                    double abilityFactor = 0;
                    DictZhenFaFightPower.Model model = DictDataManager.Instance.dictZhenFaFightPower.GetModel(zhenyan.Id);
                    if (model != null)
                    {
                        // Picks the column for the battle type. All, and any type not listed, uses
                        // the general powerFactor.
                        switch (type)
                        {
                            case DictBattleTypeEnum.Arena:      abilityFactor = model.arenaPowerFactor;         break;
                            case DictBattleTypeEnum.Fuben:      abilityFactor = model.fubenPowerFactor;         break;
                            case DictBattleTypeEnum.MMO:        abilityFactor = model.mmoPowerFactor;           break;
                            case DictBattleTypeEnum.BreakThrough: abilityFactor = model.breakThroughPowerFactor; break;
                            default:                            abilityFactor = model.powerFactor;              break;
                        }
                    }

                    // Power grows linearly with the ZhenYan level. For example, a factor of 12 at
                    // level 3 adds 36.
                    sumFightPower += abilityFactor * zhenyan.Level;
                }
            }

            return sumFightPower;
        }

        /// <summary>
        /// 获取充穴基础战力
        /// </summary>
        /// <param name="hero">佣兵</param>
        /// <param name="type">战力显示类型</param>
        /// <returns>基础战力</returns>
        private static double GetChongXueFightPower(Hero hero, DictBattleTypeEnum type)
        {
            // A hero with no ChongXue map contributes 0 here.
            if (hero.Xues == null)
            {
                return 0.0f;
            }

            double sumFightPower = 0.0f;
            foreach (ChongXue xue in hero.Xues.Values)
            {
                if (!xue.IsUnlock())
                {
                    // 穴位尚未解锁，不计入战力
                    continue;
                }

                double abilityFactor = 0;
                // The table is keyed by hero aptitude and ChongXue id, so the same ChongXue at the
                // same level can be worth different amounts for heroes of different aptitude.
                DictChongXueFightPower.Model model = DictDataManager.Instance.dictChongXueFightPower.GetModel(hero.Model.aptitude, xue.Id);
                if (model != null)
                {
                    switch (type)
                    {
                        case DictBattleTypeEnum.Arena:      abilityFactor = model.arenaPowerFactor;         break;
                        case DictBattleTypeEnum.Fuben:      abilityFactor = model.fubenPowerFactor;         break;
                        case DictBattleTypeEnum.MMO:        abilityFactor = model.mmoPowerFactor;           break;
                        case DictBattleTypeEnum.BreakThrough: abilityFactor = model.breakThroughPowerFactor; break;
                        default:                            abilityFactor = model.powerFactor;              break;
                    }
                }

                // Each unlocked ChongXue adds the chosen column × its level. Without a table row
                // it adds 0.
                sumFightPower += abilityFactor * xue.Level;
            }

            return sumFightPower;
        }

        /// <summary>
        /// 获取统玄基础战力
        /// </summary>
        /// <param name="hero">佣兵</param>
        /// <param name="type">战力显示类型</param>
        /// <returns>基础战力</returns>
        private static double GetTongXuanFightPower(Hero hero, DictBattleTypeEnum type)
        {
            // A hero with no TongXuan map contributes 0 here.
            if (hero.TongXuan == null)
            {
                return 0.0f;
            }
            double sumFightPower = 0.0f;
            // No unlock filter applies here. Every entry adds factor × Level, so an entry at level
            // 0 adds nothing.
            foreach (TongXuan tongXuan in hero.TongXuan.Values)
            {
                double abilityFactor = 0;
                // Keyed by hero aptitude and the TongXuan model id. The column is chosen by battle
                // type as in the ZhenFa and ChongXue parts.
                DictTongXuanFightPower.Model model = DictDataManager.Instance.dictTongXuanFightPower.GetModel(hero.Model.aptitude, tongXuan.Model.id);
                if (model != null)
                {
                    switch (type)
                    {
                        case DictBattleTypeEnum.Arena:      abilityFactor = model.arenaPowerFactor;         break;
                        case DictBattleTypeEnum.Fuben:      abilityFactor = model.fubenPowerFactor;         break;
                        case DictBattleTypeEnum.MMO:        abilityFactor = model.mmoPowerFactor;           break;
                        case DictBattleTypeEnum.BreakThrough: abilityFactor = model.breakThroughPowerFactor; break;
                        default:                            abilityFactor = model.powerFactor;              break;
                    }
                }
                sumFightPower += abilityFactor * tongXuan.Level;
            }

            return sumFightPower;
        }

        /// <summary>
        /// 获取星级装备额外属性战力
        /// </summary>
        /// <param name="hero">佣兵</param>
        /// <param name="partId">部件类型</param>
        /// <param name="param1">参数1</param>
        /// <param name="param2">参数2</param>
        /// <returns>额外属性战力</returns>
        private static double GetSpecialEquipStarUpFightPower(Hero hero, int partId, double param1, double param2)
        {
            // 计算额外属性战力
            double extraFightPower = 0.0f;

            // A hero with no equipment map gets no star-up bonus.
            if (hero.Equips == null)
            {
                return extraFightPower;
            }

            // Only the equip in the requested slot is looked at. An empty slot gives 0.
            if (hero.Equips.ContainsKey(partId))
            {
                Equip equip = hero.Equips[partId];

                // 获取装备随着星级的变加属性
                Dictionary<AttributeEnum, Attribute> specialDictAttrs = GetEquipSpecialStarProp(equip);
                // GetEquipSpecialStarProp returns an empty map for equips that are not special, so
                // only a special equip in the slot adds anything.
                foreach (Attribute attr in specialDictAttrs.Values)
                {
                    // Attributes the hero cannot use, such as the attack type it does not have,
                    // are skipped.
                    if (!hero.IsAttributeValid(attr.Type))
                    {
                        // 无效属性不计算
                        continue;
                    }

                    // Per attribute: hero base value × star percent × param1, plus param2 ×
                    // StarId. The star term is added once for each valid attribute. For example,
                    // 2000 × 0.05 × 0.1 = 10, plus 2 × 3 = 6, gives 16.
                    extraFightPower += hero.GetHeroAttribute(attr.Type).Value * attr.Value * param1 + param2 * equip.StarId;
                }
            }

            return extraFightPower;
        }

        // 计算佣兵的所有属性，子属性。然后塞入缓存。
        public static Dictionary<AttributeEnum, Attribute> CalculateHeroSumAttribute(Hero hero)
        {
            // One entry for every integer from 0 up to AttributeEnum.Count - 1. Main attributes
            // get a MainAttribute with its detail breakdown; all others go through the vice path.
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            for (int i = 0; i < (int)AttributeEnum.Count; ++i)
            {
                Attribute attr = null;
                // The same main or vice split as in CalculateHeroAttribute, so the two
                // dictionaries line up key by key.
                if (Attribute.IsHeroMainAttribute((AttributeEnum)i))
                {
                    attr = CalculateHeroSumMainAttribute(hero, (AttributeEnum)i);
                }
                else
                {
                    attr = CalculateHeroSumViceAttribute(hero, (AttributeEnum)i);
                }
                // A type that is neither main nor vice gets a null value from the vice path, and
                // that null is still stored under its key.
                dictAttrs.Add((AttributeEnum)i, attr);
            }
            return dictAttrs;
        }

        // 计算佣兵的主属性，包括基础属性，基础次属性，装备属性，技能属性。填充成主属性。
        private static MainAttribute CalculateHeroSumMainAttribute(Hero hero, AttributeEnum type)
        {
            // Guard for callers that pass a type that is not a main attribute.
            if (!Attribute.IsHeroMainAttribute(type))
            {
                return null;
            }
            MainAttribute mAttr = new MainAttribute(type);
            // The method returns before reading any bonus source, so an invalid type carries no
            // bonuses.
            if (!hero.IsAttributeValid(type))
            {
                // 无效属性值一律填充为0
                mAttr.Detail = new AttributeDetail();
                return mAttr;
            }

            // 0.0)加入英雄基础属性
            Attribute heroBaseAttr = hero.GetHeroAttribute(type);
            // Two accumulators feed the final formula: percentAddAll scales the base value, and
            // extraValueAddAll is added on top as a flat amount.
            double percentAddAll = 0.0f;
            double extraValueAddAll = 0.0f;
            

            //////////////////////////////////////英雄属性///////////////////////////////////////////////////
            /// <summary>
            /// 1)缘分属性
            /// </summary>
            List<Attribute> attrs = hero.GetYuanFenAttributeList();
            // Only entries of the requested type count. Absolute entries go to the flat sum, and
            // every other value type goes to the percent sum.
            foreach (Attribute attr in attrs)
            {
                if (attr.Type != type)
                {
                    continue;
                }
                if (attr.ValueType == AttributeValueEnum.Absolute)
                {
                    extraValueAddAll += attr.Value;
                }
                else
                {
                    percentAddAll += attr.Value;
                }
            }

            /// <summary>
            /// 2）英雄装备属性
            /// </summary>
            if (hero.Equips != null)
            {
                // A Blend equip attribute carries a percent in Value and a flat amount in
                // ExtraValue, so it feeds both sums. A plain Percent attribute feeds only the
                // percent sum.
                foreach (Equip equip in hero.Equips.Values)
                {
                    Attribute attr = equip.GetAttribute(type);
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else if (attr.ValueType == AttributeValueEnum.Blend)
                    {
                        percentAddAll += attr.Value;
                        extraValueAddAll += attr.ExtraValue;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }

            /// <summary>
            /// 3)英雄被动技能属性
            /// </summary>
            if (hero.Skills != null)
            {
                // Only passive skills grant attributes. Every other skill kind is skipped.
                foreach (Skill skill in hero.Skills.Values)
                {
                    if (skill.GetKind() != SkillKindEnum.PassiveSkill)
                    {
                        continue;
                    }

                    Attribute attr = skill.GetAttribute(type);
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }

            /// <summary>
            /// 4)冲穴
            /// </summary>
            if (hero.Xues != null)
            {
                // Every ChongXue the hero has is asked for the type. Absolute values go to the
                // flat sum, and the rest go to the percent sum.
                foreach (ChongXue xue in hero.Xues.Values)
                {
                    Attribute attr = xue.GetAttribute(type);
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }

            /// <summary>
            /// 5)支线星座
            /// </summary>
            if (hero.ActiveBranchStarIds != null)
            {
                // Each active branch star contributes through hero.GetBranchStarAttr.
                foreach (int branchStarId in hero.ActiveBranchStarIds)
                {
                    Attribute attr = hero.GetBranchStarAttr(branchStarId, type);
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }

            /// <summary>
            /// 6)称号属性, 玩家属性
            /// </summary>
            Title title = UserManager.Instance.CurPlayer.MyTitle;
            // The title's value always goes to the flat sum, whatever value type it carries.
            if (title != null)
            {
                Attribute attr = title.GetAttribute(type);
                extraValueAddAll += attr.Value;
            }

            /// <summary>
            /// 7)阵法
            /// </summary>
            Dictionary<int, ZhenFa> zhenfas = UserManager.Instance.CurPlayer.ZhenFas;
            // ZhenYans come from every ZhenFa of the player. Each one counts only when
            // IsVaildForHero accepts this hero's id.
            foreach (ZhenFa zf in zhenfas.Values)
            {
                foreach(ZhenYan zy in zf.ZhenYans.Values)
                {
                    if (!zy.IsVaildForHero(hero.Id))
                    {
                        continue;
                    }

                    Attribute attr = zy.GetAttribute(type);
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }

            /// <summary>
            /// 8)英雄驻地属性
            /// </summary>
            Dictionary<AttributeEnum, Attribute> attrLandAttrDict = hero.GetHeroGatherAttribute();
            // The gather attributes are looked up by key. A null map or a missing key adds
            // nothing.
            if (attrLandAttrDict != null && attrLandAttrDict.ContainsKey(type))
            {
                Attribute attr = attrLandAttrDict[type];
                if (attr.ValueType == AttributeValueEnum.Absolute)
                {
                    extraValueAddAll += attr.Value;
                }
                else
                {
                    percentAddAll += attr.Value;
                }
            }

            /// <summary>
            /// 9) 英雄驻地组合属性
            /// </summary>
            List<DictHeroGatherCombination.Model> attrLandCombines = HeroGatherManager.Instance.GetAllCombination(false);
            // Combinations come from HeroGatherManager. Only active ones that pass the filters
            // below contribute.
            foreach (DictHeroGatherCombination.Model combine in attrLandCombines)
            {
                if (!HeroGatherManager.Instance.IsCombinationActive(combine.id))
                {
                    continue;
                }

                // The hero's career, gender and aptitude must all appear in the combination's
                // lists. Failing any one of them skips the combination.
                if (!combine.effectCarrers.Contains(hero.Model.careerId) ||
                    !combine.effectGenders.Contains(hero.Model.gender) ||
                    !combine.effectclass.Contains(hero.Model.aptitude))
                {
                    continue;
                }

                // The hero id must be listed, unless the list is exactly one 0, which matches
                // every hero. For example, [0] passes any hero, while [0, 5] passes only the ids
                // it lists.
                if (!combine.effectHero.Contains(hero.Model.id) &&
                !(combine.effectHero.Count == 1 && combine.effectHero[0] == 0)                )
                {
                    continue;
                }

                var combineAttrs = HeroGatherManager.Instance.GetCombinationAttr(combine.id);
                // A combination that grants nothing for this type is skipped after the filters.
                if (combineAttrs.ContainsKey(type))
                {
                    Attribute attr = combineAttrs[type];
                    if (attr.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += attr.Value;
                    }
                    else
                    {
                        percentAddAll += attr.Value;
                    }
                }
            }
            
            //////////////////////////////////////////佣兵属性///////////////////////////////////////////////////

            double extraValueAddAllInRide = 0;
            // 10)坐骑属性
            Ride ride = UserManager.Instance.CurPlayer.MyRide;
            // Flat ride values go to their own accumulator so the detail can show them as
            // RideExtraValue. Ride percent values still join percentAddAll.
            if (ride != null)
            {
                Attribute attr = ride.GetSumAttribute(type);
                if (attr.ValueType == AttributeValueEnum.Absolute)
                {
                    extraValueAddAllInRide += attr.Value;
                }
                else
                {
                    percentAddAll += attr.Value;
                }
            }

            //////////////////////////////////////////佣兵内丹属性///////////////////////////////////////////////////

            /// <summary>
            /// 11)佣兵内丹 - XinJue
            /// </summary>
            if (hero.XinJues != null)
            {
                // Every XinJue of the hero contributes, split by value type like the other
                // sources.
                foreach (XinJue xinJue in hero.XinJues.Values)
                {
                    Attribute xinJueAttribute = xinJue.GetAttribute(type);
                    if (xinJueAttribute.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += xinJueAttribute.Value;
                    }
                    else
                    {
                        percentAddAll += xinJueAttribute.Value;
                    }
                }
            }

            /////////////////////////////////////////////称号属性///////////////////////////////////////////////////

            /// <summary>
            /// 12) 玩家称号属性
            /// </summary>
            Dictionary<int, Chenghao> chenghaoList = UserManager.Instance.CurPlayer.ChengHao;
            // The Chenghao list is separate from MyTitle, so both add to the same attribute.
            if (chenghaoList != null)
            {
                foreach (var chenghao in chenghaoList.Values)
                {
                    var att = chenghao.GetAttribute(type);
                    if (att.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += att.Value;
                    }
                    else
                    {
                        percentAddAll += att.Value;
                    }
                }
            }

            /// <summary>
            /// 13) 佣兵玉符属性
            /// </summary>
            if (hero.Talisman != null && hero.Talisman.CurDurability > 0 && hero.Talisman.Attributes.ContainsKey(type))
            {
                // A talisman counts only while its durability is above 0 and it holds this type. A
                // Blend value splits into percent (Value) and flat (ExtraValue).
                Attribute att = hero.Talisman.Attributes[type];
                // Value types not matched by a case add nothing.
                switch (att.ValueType)
                {
                    case AttributeValueEnum.Percent:
                    {
                        percentAddAll += att.Value;
                        break;
                    }
                    case AttributeValueEnum.Blend:
                    {
                        extraValueAddAll += att.ExtraValue;
                        percentAddAll += att.Value;
                        break;
                    }
                    case AttributeValueEnum.Absolute:
                    {
                        extraValueAddAll += att.Value;
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }

            }

             /// <summary>
            /// 14) 佣兵统玄属性
            /// </summary>
            if (hero.TongXuan != null)
            {
                // Every TongXuan of the hero contributes, with Absolute values flat and the rest
                // as percent.
                foreach (var tongXuan in hero.TongXuan.Values)
                {
                    var att = tongXuan.GetAttribute(type);
                    if (att.ValueType == AttributeValueEnum.Absolute)
                    {
                        extraValueAddAll += att.Value;
                    }
                    else
                    {
                        percentAddAll += att.Value;
                    }
                }
            }

            // 15) 佣魂属性
            if(hero.HelpFight != null)
            {
                // An empty module array is passed, and the HelpFight GetAttribute method decides
                // how to treat it.
                Attribute att = hero.HelpFight.GetAttribute(type, new EHeroHelpFightModule[0]);
                if (att.ValueType == AttributeValueEnum.Absolute)
                {
                    extraValueAddAll += att.Value;
                }
                else
                {
                    percentAddAll += att.Value;
                }
            }

            // Final value = base × (1 + percent) + flat + ride flat. For example, base 1000 with
            // 25% bonus, 120 flat and 80 ride flat gives 1250 + 120 + 80 = 1450.
            double sumValue = heroBaseAttr.Value * (1.0f + percentAddAll) + extraValueAddAll + extraValueAddAllInRide;
            mAttr.Value = sumValue;
            // The detail keeps each part of the sum so a display can break the value down.
            // BaseValue is the value before any bonus.
            AttributeDetail detail = new AttributeDetail();
            detail.PercentValue = percentAddAll;
            detail.ExtraValue = extraValueAddAll;
            detail.RideExtraValue = extraValueAddAllInRide;
            detail.BaseValue = heroBaseAttr.Value;  //基础属性（佣兵+主属性等级成长或者怪物属性配置表)
            mAttr.Detail = detail;
            return mAttr;
        }

        // 计算佣兵的副属性得到实际值，塞入英雄属性缓存表供查询。
        private static Attribute CalculateHeroSumViceAttribute(Hero hero, AttributeEnum type)
        {
            // Guard for callers that pass a type that is not a vice attribute.
            if (!Attribute.IsHeroViceAttribute(type))
            {
                return null;
            }
            Attribute sAttr = new Attribute(type);
            Attribute heroBaseAttr = hero.GetHeroAttribute(type);
            // Vice attributes are a plain running sum of every source's Value, with no percent or
            // flat split. A percent-typed entry is therefore added as a raw number.
            double sumValue = heroBaseAttr.Value;

            /// <summary>
            /// 1)英雄装备属性
            /// </summary>
            if (hero.Equips != null)
            {
                // Each equip adds the Value of its attribute for this type directly.
                foreach (Equip equip in hero.Equips.Values)
                {
                    Attribute attr = equip.GetAttribute(type);
                    sumValue += attr.Value;
                }
            }

            /// <summary>
            /// 2)英雄被动技能属性
            /// </summary>
            if (hero.Skills != null)
            {
                // As for main attributes, only passive skills count.
                foreach (Skill skill in hero.Skills.Values)
                {
                    if (skill.GetKind() != SkillKindEnum.PassiveSkill)
                    {
                        continue;
                    }

                    Attribute attr = skill.GetAttribute(type);
                    sumValue += attr.Value;
                }
            }

            /// <summary>
            /// 3)冲穴
            /// </summary>
            if (hero.Xues != null)
            {
                foreach (ChongXue xue in hero.Xues.Values)
                {
                    Attribute attr = xue.GetAttribute(type);
                    sumValue += attr.Value;
                }
            }

            /// <summary>
            /// 4)支线星座
            /// </summary>
            if (hero.ActiveBranchStarIds != null)
            {
                foreach (int branchStarId in hero.ActiveBranchStarIds)
                {
                    Attribute attr = hero.GetBranchStarAttr(branchStarId, type);
                    sumValue += attr.Value;
                }
            }

            /// <summary>
            /// 5)称号属性
            /// </summary>
            Title title = UserManager.Instance.CurPlayer.MyTitle;
            if (title != null)
            {
                Attribute attr = title.GetAttribute(type);
                sumValue += attr.Value;
            }

            /// <summary>
            /// 6)阵法
            /// </summary>
            Dictionary<int, ZhenFa> zhenfas = UserManager.Instance.CurPlayer.ZhenFas;
            // As for main attributes, ZhenYans count only when IsVaildForHero accepts this hero.
            foreach (ZhenFa zf in zhenfas.Values)
            {
                foreach (ZhenYan zy in zf.ZhenYans.Values)
                {
                    if (!zy.IsVaildForHero(hero.Id))
                    {
                        continue;
                    }

                    Attribute attr = zy.GetAttribute(type);
                    sumValue += attr.Value;
                }
            }

            // The gather value is added directly when the map holds the type.
            Dictionary<AttributeEnum, Attribute> attrLandAttrDict = hero.GetHeroGatherAttribute();
            if (attrLandAttrDict != null && attrLandAttrDict.ContainsKey(type))
            {
                Attribute attr = attrLandAttrDict[type];
                sumValue += attr.Value;
            }

            /// <summary>
            /// 英雄驻地组合属性
            /// </summary>
            List<DictHeroGatherCombination.Model> attrLandCombines = HeroGatherManager.Instance.GetAllCombination(false);
            // Uses the same combination filters as CalculateHeroSumMainAttribute, including the
            // single-0 wildcard in effectHero.
            foreach (DictHeroGatherCombination.Model combine in attrLandCombines)
            {
                if (!HeroGatherManager.Instance.IsCombinationActive(combine.id))
                {
                    continue;
                }

                if (!combine.effectCarrers.Contains(hero.Model.careerId) ||
                    !combine.effectGenders.Contains(hero.Model.gender) ||
                    !combine.effectclass.Contains(hero.Model.aptitude))
                {
                    continue;
                }

                if (!combine.effectHero.Contains(hero.Model.id) &&
                !(combine.effectHero.Count == 1 && combine.effectHero[0] == 0)                )
                {
                    continue;
                }

                var combineAttrs = HeroGatherManager.Instance.GetCombinationAttr(combine.id);
                if (combineAttrs.ContainsKey(type))
                {
                    Attribute attr = combineAttrs[type];
                    sumValue += attr.Value;
                }
            }
            // 坐骑
            Ride ride = UserManager.Instance.CurPlayer.MyRide;
            // The ride's value is added straight into the sum here, unlike the main path, where it
            // goes to a separate accumulator.
            if (ride != null)
            {
                Attribute attr = ride.GetSumAttribute(type);
                sumValue += attr.Value;
            }

            /// <summary>
            /// 佣兵内丹 - XinJue
            /// </summary>
            if (hero.XinJues != null)
            {
                // Each XinJue adds its Value for the type.
                foreach (XinJue xinJue in hero.XinJues.Values)
                {
                    Attribute xinJueAttribute = xinJue.GetAttribute(type);
                    sumValue += xinJueAttribute.Value;
                }
            }

            /// <summary>
            /// 12) 玩家称号属性
            /// </summary>
            Dictionary<int, Chenghao> chenghaoList = UserManager.Instance.CurPlayer.ChengHao;
            if (chenghaoList != null)
            {
                // Each Chenghao adds its Value for the type.
                foreach (var chenghao in chenghaoList.Values)
                {
                    var att = chenghao.GetAttribute(type);
                    sumValue += att.Value;
                }
            }

            // 13) 佣兵玉符属性
            if (hero.Talisman != null && hero.Talisman.CurDurability > 0 && hero.Talisman.Attributes.ContainsKey(type))
            {
                // For vice attributes, Percent and Blend talisman entries add only Value, and
                // Absolute entries add nothing. For example, a Blend entry with Value 0.03 and
                // ExtraValue 50 adds 0.03.
                Attribute att = hero.Talisman.Attributes[type];
                switch (att.ValueType)
                {
                    case AttributeValueEnum.Percent:
                    case AttributeValueEnum.Blend:
                    {
                        sumValue += att.Value;
                        break;
                    }
                    case AttributeValueEnum.Absolute:
                    {
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }

            if (hero.TongXuan != null)
            {
                // Each TongXuan adds its Value for the type.
                foreach (var tongXuan in hero.TongXuan.Values)
                {
                    var att = tongXuan.GetAttribute(type);
                    sumValue += att.Value;
                }
            }

            // The summed value is stored on a plain Attribute, with no detail breakdown.
            sAttr.Value = sumValue;
            return sAttr;
        }

        /// <summary>
        /// Builds the base-only dictionary: one entry per integer up to AttributeEnum.Count - 1,
        /// using the same main or vice split as CalculateHeroSumAttribute.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateHeroAttribute(Hero hero)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            for (int i = 0; i < (int)AttributeEnum.Count; ++i)
            {
                Attribute attr = null;
                if (Attribute.IsHeroMainAttribute((AttributeEnum)i))
                {
                    attr = CalculateHeroBaseAttribute(hero, (AttributeEnum)i);
                }
                else
                {
                    attr = CalculateHeroViceAttribute(hero, (AttributeEnum)i);
                }
                dictAttrs.Add((AttributeEnum)i, attr);
            }
            return dictAttrs;
        }

        // 计算佣兵的主属性，仅佣兵基本值。
        private static Attribute CalculateHeroBaseAttribute(Hero hero, AttributeEnum type)
        {
            // A type that is not a main attribute, or a hero with no model, gets null.
            if (!Attribute.IsHeroMainAttribute(type))
            {
                return null;
            }

            if (hero.Model == null)
            {
                return null;
            }

            Attribute mAttr = new Attribute(type);
            double baseValue = 0.0f;
            double growValue = 0.0f;
            // Types not listed here leave baseValue and growValue at 0, so their result is 0.
            switch (type)
            {
                case AttributeEnum.Hp:
                    {
                        baseValue = hero.Model.defaultHp;
                        growValue = hero.Model.baseGrowHp;
                    }
                    break;
                // Only the attack type that matches the model's attackType gets values. The other
                // attack type returns mAttr at once, without setting its Value.
                case AttributeEnum.PhysicsAttack:
                    {
                        if (hero.Model.attackType == (int)AttackEnum.Physics)
                        {
                            baseValue = hero.Model.defaultAttack;
                            growValue = hero.Model.baseGrowAttack;
                        }
                        else
                        {
                            return mAttr;
                        }
                    }
                    break;
                case AttributeEnum.MagicAttack:
                    {
                        if (hero.Model.attackType == (int)AttackEnum.Magic)
                        {
                            baseValue = hero.Model.defaultAttack;
                            growValue = hero.Model.baseGrowAttack;
                        }
                        else
                        {
                            return mAttr;
                        }
                    }
                    break;
                case AttributeEnum.PhysicsDefence:
                    {
                        baseValue = hero.Model.defaultPhyDefence;
                        growValue = hero.Model.baseGrowPhyDefence;
                    }
                    break;
                case AttributeEnum.MagicDefence:
                    {
                        baseValue = hero.Model.defaultMagDefence;
                        growValue = hero.Model.baseGrowMagDefence;
                    }
                    break;
            }

            // The star rates stay 0 when there is no star row, which zeroes the star terms of the
            // formula.
            double starRate1 = 0.0f;
            double starRate2 = 0.0f;
            DictHeroStarProp.Model starProp = hero.GetStarPropModel();
            if (starProp != null)
            {
                starRate1 = starProp.baseGrowRate;
                starRate2 = starProp.growUpRate;
            }

            double qltyRate1 = 0.0f;
            double qltyRate2 = 0.0f;
            // The quality row is chosen by the hero's current Quality. Without a row, both quality
            // rates stay 0.
            DictHeroQuality.Model qltyUp = hero.GetQualityUpModel(hero.Quality);
            if (qltyUp != null)
            {
                qltyRate1 = qltyUp.baseGrowRate;
                qltyRate2 = qltyUp.growUpRate;
            }

            // 根据当前等级和基本属性计算当前属性值
            double resultValue = baseValue * starRate1 + baseValue * qltyRate1
                                    + (hero.Level - 1) * growValue * starRate2 * qltyRate2;

            // result = base × starRate1 + base × qltyRate1 + (Level - 1) × grow × starRate2 ×
            // qltyRate2. For example, base 100, rates 1.2 and 0.5, level 11, grow 10, rates 1.5
            // and 2 give 120 + 50 + 300 = 470. At level 1 only the base terms remain.
            double sumValue = (
                                      resultValue
                                      );

            mAttr.Value = sumValue;

            return mAttr;
        }

        // 计算佣兵的副属性，仅佣兵基本值。
        private static Attribute CalculateHeroViceAttribute(Hero hero, AttributeEnum type)
        {
            // Returns null for a type that is not a vice attribute or for a hero with no model.
            if (!Attribute.IsHeroViceAttribute(type))
            {
                return null;
            }

            if (hero.Model == null)
            {
                return null;
            }

            Attribute sAttr = new Attribute(type);


            // Each vice attribute copies its default straight from the model, with no star,
            // quality or level scaling. Types not listed keep the attribute's initial Value.
            switch (type)
            {
                case AttributeEnum.Mp:
                    {
                        sAttr.Value = hero.Model.defaultMp;
                    }
                    break;
                case AttributeEnum.Anger:
                    {
                        sAttr.Value = hero.Model.defaultAnger;
                    }
                    break;
                case AttributeEnum.CriteRate:
                    {
                        sAttr.Value = hero.Model.defaultCriteRate;
                    }
                    break;
                case AttributeEnum.AntiCriteRate:
                    {
                        sAttr.Value = hero.Model.defaultAntiCriteRate;
                    }
                    break;
                case AttributeEnum.CriteDamage:
                    {
                        sAttr.Value = hero.Model.defaultCriteDamage;
                    }
                    break;
                case AttributeEnum.BlockRate:
                    {
                        sAttr.Value = hero.Model.defaultBlockRate;
                    }
                    break;
                case AttributeEnum.AntiBlockRate:
                    {
                        sAttr.Value = hero.Model.defaultAntiBlockRate;
                    }
                    break;
                case AttributeEnum.BlockMitigate:
                    {
                        sAttr.Value = hero.Model.defaultBlockMitigate;
                    }
                    break;
                case AttributeEnum.AccuRate:
                    {
                        sAttr.Value = hero.Model.defaultAccuRate;
                    }
                    break;
                case AttributeEnum.DodgeRate:
                    {
                        sAttr.Value = hero.Model.defaultDodgeRate;
                    }
                    break;
                case AttributeEnum.DamageRate:
                    {
                        sAttr.Value = hero.Model.defaultDamageRate;
                    }
                    break;
                case AttributeEnum.Mitigate:
                    {
                        sAttr.Value = hero.Model.defaultMitigateRate;
                    }
                    break;
                case AttributeEnum.Speed:
                    {
                        sAttr.Value = hero.Model.speed;
                    }
                    break;
                case AttributeEnum.HpRecover:
                    {
                        sAttr.Value = hero.Model.baseHpRecover;
                    }
                    break;
                case AttributeEnum.MpRecover:
                    {
                        sAttr.Value = hero.Model.baseMpRecover;
                    }
                    break;
            }

            return sAttr;
        }

        /// <summary>
        /// Level part of a normal equip; any other equip gets an empty map. value = baseValue +
        /// (Level - 1) × baseGrowUp × growPropFactor. For example, 50 + 9 × 4 × 1.5 = 104. Every
        /// entry is Absolute.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipNormalLevelProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsNormalEquip())
            {
                return dictAttrs;
            }

            DictPartUnitQualityPropNormal.Model qualityPropNormal = equip.GetQualityPropNormalInfo(equip.QualityId);

            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                double growValue = baseProp.baseGrowUp * qualityPropNormal.growPropFactor;
                double value = baseProp.baseValue + (equip.Level - 1) * growValue;
                Attribute attr = new Attribute(attrEnum, value, AttributeValueEnum.Absolute);
                // Add throws if two base props map to the same attribute.
                dictAttrs.Add(attrEnum, attr);
            }

            return dictAttrs;
        }

        /// <summary>
        /// Quality part of a normal equip: baseValue × the quality row's basePropFactor. It has no
        /// level term.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipNormalQualityProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsNormalEquip())
            {
                return dictAttrs;
            }

            DictPartUnitQualityPropNormal.Model qualityPropNormal = equip.GetQualityPropNormalInfo(equip.QualityId);

            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                double value = baseProp.baseValue * qualityPropNormal.basePropFactor;
                Attribute attr = new Attribute(attrEnum, value, AttributeValueEnum.Absolute);
                dictAttrs.Add(attrEnum, attr);
            }

            return dictAttrs;
        }

        /// <summary>
        /// Star part of a normal equip: baseValue × the star row's basePropFactor.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipNormalStarProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsNormalEquip())
            {
                return dictAttrs;
            }

            DictPartUnitStarPropNormal.Model starPropNormal = equip.GetStarPropNormal(equip.StarId);
            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                double value = baseProp.baseValue * starPropNormal.basePropFactor;
                Attribute attr = new Attribute(attrEnum, value, AttributeValueEnum.Absolute);
                dictAttrs.Add(attrEnum, attr);
            }

            return dictAttrs;
        }

        /// <summary>
        /// Level part of a special equip, with one Blend entry per attribute. Absolute-typed props
        /// fill ExtraValue and others fill Value, each as baseValue + (Level - 1) × baseGrowUp. A
        /// percent prop and a flat prop for the same attribute fill the two halves of one entry.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipSpecialLevelProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsSpecialEquip())
            {
                return dictAttrs;
            }

            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                if (!dictAttrs.ContainsKey(attrEnum))
                {
                    Attribute attr = new Attribute(attrEnum, AttributeValueEnum.Blend);
                    dictAttrs.Add(attrEnum, attr);
                }
                if (Attribute.GetAttributeValueEnum(baseProp.attrType) == AttributeValueEnum.Absolute)
                {
                    double growValue = baseProp.baseGrowUp;
                    double value = baseProp.baseValue + (equip.Level - 1) * growValue;
                    dictAttrs[attrEnum].ExtraValue = value;
                }
                else
                {
                    double growValue = baseProp.baseGrowUp;
                    double value = baseProp.baseValue + (equip.Level - 1) * growValue;
                    dictAttrs[attrEnum].Value = value;
                }
            }

            return dictAttrs;
        }

        /// <summary>
        /// Quality part of a special equip. The first prop for each attribute wins. Every attribute
        /// gets the same propAddtion percent, and the flat part is extraAttack for attack types,
        /// extraHp for Hp and 0 for any other type.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipSpecialQualityProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsSpecialEquip())
            {
                return dictAttrs;
            }

            DictPartUnitQualityPropSpecial.Model qualityPropSpecial = equip.GetQualityPropSpecialInfo(equip.QualityId);

            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                if (dictAttrs.ContainsKey(attrEnum))
                {
                    continue;
                }

                Attribute attr = new Attribute(attrEnum, AttributeValueEnum.Blend);
                dictAttrs.Add(attrEnum, attr);
                double percentValue = qualityPropSpecial.propAddtion;
                double extraValue = 0.0f;
                if (Attribute.IsAttack(attrEnum))
                {
                    extraValue = qualityPropSpecial.extraAttack;
                }
                else if (AttributeEnum.Hp == attrEnum)
                {
                    extraValue = qualityPropSpecial.extraHp;
                }
                dictAttrs[attrEnum].Value = percentValue;
                dictAttrs[attrEnum].ExtraValue = extraValue;
            }

            return dictAttrs;
        }

        /// <summary>
        /// Star part of a special equip. It follows the quality rule, but takes its values from the
        /// star row for StarId.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipSpecialStarProp(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsSpecialEquip())
            {
                return dictAttrs;
            }
            DictPartUnitStarPropSpecial.Model starPropSpecial = equip.GetStarPropSpecial(equip.StarId);
            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                if (dictAttrs.ContainsKey(attrEnum))
                {
                    continue;
                }

                Attribute attr = new Attribute(attrEnum, AttributeValueEnum.Blend);
                dictAttrs.Add(attrEnum, attr);
                double percentValue = starPropSpecial.propAddtion;
                double extraValue = 0.0f;
                if (Attribute.IsAttack(attrEnum))
                {
                    extraValue = starPropSpecial.extraAttack;
                }
                else if (AttributeEnum.Hp == attrEnum)
                {
                    extraValue = starPropSpecial.extraHp;
                }
                dictAttrs[attrEnum].Value = percentValue;
                dictAttrs[attrEnum].ExtraValue = extraValue;
            }

            return dictAttrs;
        }

        /// <summary>
        /// Final attributes of a normal equip; special or locked equips get an empty map. The three
        /// parts are built from the same base prop list, so each valid attribute has an entry in
        /// all three maps.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipAbsoluteAttributeData(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsNormalEquip() || !equip.IsUnlock())
            {
                return dictAttrs;
            }

            DictPartUnitStarPropNormal.Model starPropNormal = equip.GetStarPropNormal(equip.StarId);


            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();
            //获取计算后的等级属性 
            Dictionary<AttributeEnum, Attribute> normalLevelDictAttrs = GetEquipNormalLevelProp(equip);

            //获取计算后的品质属性 
            Dictionary<AttributeEnum, Attribute> normalQualityDictAttrs = GetEquipNormalQualityProp(equip);

            //获取计算后的星级属性  
            Dictionary<AttributeEnum, Attribute> normalStarDictAttrs = GetEquipNormalStarProp(equip);
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                // Attributes the equip marks invalid are left out of the result.
                if (!equip.IsAttributeValid(attrEnum))
                {
                    continue;
                }

                double levelValue = normalLevelDictAttrs[attrEnum].Value;
                double qualityValue = normalQualityDictAttrs[attrEnum].Value;
                double starValue = normalStarDictAttrs[attrEnum].Value;

                // (level + quality + star) × the star row's growPropFactor. For example, (104 + 60
                // + 40) × 1.1 = 224.4.
                double value = (levelValue + qualityValue + starValue) * starPropNormal.growPropFactor;
                Attribute attr = new Attribute(attrEnum, value, AttributeValueEnum.Absolute);
                dictAttrs.Add(attrEnum, attr);
            }

            return dictAttrs;
        }

        /// <summary>
        /// Final attributes of a special equip; normal or locked equips get an empty map. Each
        /// attribute is a Blend whose percent and flat halves are summed separately across the
        /// level, quality and star parts.
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> GetEquipAddtionAttributeData(Equip equip)
        {
            Dictionary<AttributeEnum, Attribute> dictAttrs = new Dictionary<AttributeEnum, Attribute>();
            if (!equip.IsSpecialEquip() || !equip.IsUnlock())
            {
                return dictAttrs;
            }
            List<DictPartUnitBaseProp.Model> basePropList = equip.GetBasePro();

            //获取计算后的等级属性 
            Dictionary<AttributeEnum, Attribute> specialLevelDictAttrs = GetEquipSpecialLevelProp(equip);

            //获取计算后的品质属性 
            Dictionary<AttributeEnum, Attribute> specialQualityDictAttrs = GetEquipSpecialQualityProp(equip);

            //获取计算后的星级属性  
            Dictionary<AttributeEnum, Attribute> specialStarDictAttrs = GetEquipSpecialStarProp(equip);
            foreach (DictPartUnitBaseProp.Model baseProp in basePropList)
            {
                AttributeEnum attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)baseProp.attrId);
                if (!equip.IsAttributeValid(attrEnum))
                {
                    continue;
                }

                // Several base props can map to one attribute. Only the first one builds the
                // entry, which avoids an Add on an existing key.
                if (dictAttrs.ContainsKey(attrEnum))
                {
                    continue;
                }

                Attribute attr = new Attribute(attrEnum, AttributeValueEnum.Blend);
                dictAttrs.Add(attrEnum, attr);

                double percentLevelValue = specialLevelDictAttrs[attrEnum].Value;
                double percentQualityValue = specialQualityDictAttrs[attrEnum].Value;
                double percentStarValue = specialStarDictAttrs[attrEnum].Value;

                double extraLevelValue = specialLevelDictAttrs[attrEnum].ExtraValue;
                double extraQualityValue = specialQualityDictAttrs[attrEnum].ExtraValue;
                double extraStarValue = specialStarDictAttrs[attrEnum].ExtraValue;

                // For example, percents of 0.02, 0.05 and 0.03 give Value 0.10, and flat amounts
                // of 10, 20 and 0 give ExtraValue 30.
                dictAttrs[attrEnum].Value = percentLevelValue + percentQualityValue + percentStarValue;
                dictAttrs[attrEnum].ExtraValue = extraLevelValue + extraQualityValue + extraStarValue;
            }

            return dictAttrs;
        }

        /// <summary>
        /// A null equip gets an empty map. Any equip that is not normal goes to the special path,
        /// which itself returns empty when the equip is not special either.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateEquipAttribute(Equip equip)
        {
            if (equip == null)
            {
                return new Dictionary<AttributeEnum, Attribute>();
            }
            Dictionary<AttributeEnum, Attribute> dictAttrs = null;
            if (equip.IsNormalEquip())
            {
                dictAttrs = GetEquipAbsoluteAttributeData(equip);
            }
            else
            {
                dictAttrs = GetEquipAddtionAttributeData(equip);
            }
            return dictAttrs;
        }

        /// <summary>
        /// An unlocked title gives five flat-constructed entries: addAttack for both attack types,
        /// addDefender for both defences, and addHp. A null or locked title gives an empty map.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateTitleAttribute(Title title)
        {
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();

            if (title != null && title.IsUnlock())
            {
                Attribute attr1 = new Attribute(AttributeEnum.PhysicsAttack, title.Model.addAttack);
                dict.Add(AttributeEnum.PhysicsAttack, attr1);

                Attribute attr2 = new Attribute(AttributeEnum.MagicAttack, title.Model.addAttack);
                dict.Add(AttributeEnum.MagicAttack, attr2);

                Attribute attr3 = new Attribute(AttributeEnum.PhysicsDefence, title.Model.addDefender);
                dict.Add(AttributeEnum.PhysicsDefence, attr3);

                Attribute attr4 = new Attribute(AttributeEnum.MagicDefence, title.Model.addDefender);
                dict.Add(AttributeEnum.MagicDefence, attr4);

                Attribute attr5 = new Attribute(AttributeEnum.Hp, title.Model.addHp);
                dict.Add(AttributeEnum.Hp, attr5);
            }

            return dict;
        }

        /// <summary>
        /// The skill's property rows are looked up by skill id. The value type "a" means Absolute
        /// and anything else means Percent. Only the first row per attribute is kept; later ones
        /// are logged and dropped.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateSkillAttribute(Skill skill)
        {
            if (skill == null || !skill.IsUnlock())
            {
                return new Dictionary<AttributeEnum, Attribute>();
            }
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            List<DictHeroSkillProp.Model> list = DictDataManager.Instance.dictHeroSkillProp.GetList(skill.Id);
            foreach (DictHeroSkillProp.Model prop in list)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                Attribute attr = new Attribute(attrType, prop.attrValue, prop.valueType == "a" ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent);

                if (!dict.ContainsKey(attrType))
                {
                    dict.Add(attrType, attr);
                }
                else
                {
                    LogFact.Inst().LogError("Hero_Skill_Prop Have Same Prop, And SkillID = " + skill.Id);
                }
            }
            return dict;
        }

        /// <summary>
        /// Ride stats: rateA × base + (level - 1) × grow × rateB. For example, 1 × 200 + 4 × 10 ×
        /// 1.2 = 248 at level 5. The three arrays pair by index, so they must keep the same order.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateRideAttribute(Ride ride)
        {
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            DictRide.Model rideModel = Ride.GetModel();
            if (!ride.IsUnlock() || rideModel == null)
            {
                return dict;
            }

            // 等级影响属性
            AttributeEnum[] types = new AttributeEnum[]{
                AttributeEnum.Hp,
                AttributeEnum.PhysicsAttack,
                AttributeEnum.MagicAttack,
                AttributeEnum.PhysicsDefence,
                AttributeEnum.MagicDefence,
            };
            double[] baseValues = new double[]{
                rideModel.baseHp,
                rideModel.basePhyAttack,
                rideModel.baseMagAttack,
                rideModel.basePhyDefence,
                rideModel.baseMagDefence
            };
            double[] growValues = new double[]{
                rideModel.growHp,
                rideModel.growPhyAttack,
                rideModel.growMagAttack,
                rideModel.growPhyDefence,
                rideModel.growMagDefence
            };

            // The quality row is chosen by the ride's current Quality. It supplies both rates for
            // every stat.
            DictRideQuality.Model quality = Ride.GetQualityModel(ride.Quality);

            int level = ride.Level;
            double rateA = quality.baseRate;
            double rateB = quality.growRate;
            for (int i = 0; i < types.Length; ++i)
            {
                double value = rateA * baseValues[i] + (level - 1) * growValues[i] * rateB;
                Attribute attr = new Attribute(types[i], value);
                dict.Add(types[i], attr);
            }

            return dict;
        }

        /// <summary>
        /// Costume stats are flat table values with no level or quality scaling. baseAttack fills
        /// both attack types. An unknown costume id gives an empty map.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateRideCustumeAttribute(int rideCustumeId)
        {
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            DictRideCostume.Model rideCustumeModel = RideCustume.GetModel(rideCustumeId);
            if (rideCustumeModel == null)
            {
                return dict;
            }

            // 等级影响属性
            AttributeEnum[] types = new AttributeEnum[]{
                AttributeEnum.Hp,
                AttributeEnum.PhysicsAttack,
                AttributeEnum.MagicAttack,
                AttributeEnum.PhysicsDefence,
                AttributeEnum.MagicDefence,
            };
            double[] baseValues = new double[]{
                rideCustumeModel.baseHp,
                rideCustumeModel.baseAttack,
                rideCustumeModel.baseAttack,
                rideCustumeModel.basePhyDefence,
                rideCustumeModel.baseMgcDefence
            };

            for (int i = 0; i < types.Length; ++i)
            {
                
                Attribute attr = new Attribute(types[i], baseValues[i]);
                dict.Add(types[i], attr);
            }

            return dict;
        }

        /// <summary>
        /// Only unlocked ChongXue whose effect applies to the All battle type give attributes.
        /// Battle-type-specific ones give an empty map and only affect the per-type fight power.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateXueAttribute(ChongXue xue)
        {
            if (xue == null || !xue.IsUnlock() || xue.EffectBattleType != DictBattleTypeEnum.All)
            {
                return new Dictionary<AttributeEnum, Attribute>();
            }
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            List<DictHeroSkillProp.Model> list = DictDataManager.Instance.dictHeroSkillProp.GetList(xue.EffectSkillId);
            foreach (DictHeroSkillProp.Model prop in list)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                Attribute attr = new Attribute(attrType, prop.attrValue, prop.valueType == "a" ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent);
                // Scales with level: attrValue + (Level - 1) × growValue. For example, 10 + 4 × 2
                // = 18 at level 5.
                attr.Value += (xue.Level - 1) * prop.growValue;
                if (!dict.ContainsKey(attrType))
                {
                    dict.Add(attrType, attr);
                }
                else
                {
                    LogFact.Inst().LogError("Hero_Skill_Prop Have Same Prop, And SkillID = " + xue.EffectSkillId);
                }
            }
            return dict;
        }

        /// <summary>
        /// Same rules as for ChongXue: only unlocked ZhenYans in the All battle type count, and
        /// they are read through the ZhenYan's SkillId.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateZhenYanAttribute(ZhenYan zhenYan)
        {
            if (zhenYan == null || !zhenYan.IsUnlock() || zhenYan.EffectBattleType != DictBattleTypeEnum.All)
            {
                return new Dictionary<AttributeEnum, Attribute>();
            }
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            List<DictHeroSkillProp.Model> list = DictDataManager.Instance.dictHeroSkillProp.GetList(zhenYan.SkillId);
            foreach (DictHeroSkillProp.Model prop in list)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                Attribute attr = new Attribute(attrType, prop.attrValue, prop.valueType == "a" ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent);
                // attrValue + (Level - 1) × growValue, with the first row per attribute kept.
                attr.Value += (zhenYan.Level - 1) * prop.growValue;
                if (!dict.ContainsKey(attrType))
                {
                    dict.Add(attrType, attr);
                }
                else
                {
                    LogFact.Inst().LogError("Hero_Skill_Prop Have Same Prop, And SkillID = " + zhenYan.SkillId);
                }
            }
            return dict;
        }

        /// <summary>
        /// 计算英雄驻地属性
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        public static Dictionary<AttributeEnum, Attribute> CalculateHeroGatherAttribute(Hero hero)
        {
            // An empty map while the HERO_LIST module is locked or while ClosenessLevel is 0.
            var attrDict = new Dictionary<AttributeEnum, Attribute>();
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_LIST))
            {
                return attrDict;
            }

            if (hero.ClosenessLevel > 0)
            {
                // Row key = hero id × 10000 + closeness level. For example, hero 12 at level 3
                // gives 120003.
                var key = hero.Id * 10000 + hero.ClosenessLevel;
                var attr = DictHeroGatherAttriDataManager.Instance.GetModelFromFile(hero.Id, key);
                if (attr != null)
                {
                    // When a row exists, every attribute type gets an entry. Types not listed keep
                    // their initial Value, and attack fills both attack types.
                    for (int i = 0; i < (int)AttributeEnum.Count; i++)
                    {
                        AttributeEnum attrEnum = (AttributeEnum)i;
                        Attribute attribute = new Attribute(attrEnum);

                        switch (attrEnum)
                        {
                            case AttributeEnum.Hp:
                                attribute.Value = attr.hp;
                                break;
                            case AttributeEnum.PhysicsAttack:
                                attribute.Value = attr.attack;
                                break;
                            case AttributeEnum.MagicAttack:
                                attribute.Value = attr.attack;
                                break;
                            case AttributeEnum.PhysicsDefence:
                                attribute.Value = attr.phyDefence;
                                break;
                            case AttributeEnum.MagicDefence:
                                attribute.Value = attr.magDefence;
                                break;
                            case AttributeEnum.CriteRate:
                                attribute.Value = attr.criteRate;
                                break;
                            case AttributeEnum.AntiCriteRate:
                                attribute.Value = attr.antiCriteRate;
                                break;
                            case AttributeEnum.BlockRate:
                                attribute.Value = attr.blockRate;
                                break;
                            case AttributeEnum.AntiBlockRate:
                                attribute.Value = attr.antiBlockRate;
                                break;
                            case AttributeEnum.AccuRate:
                                attribute.Value = attr.accuRate;
                                break;
                            case AttributeEnum.DodgeRate:
                                attribute.Value = attr.dodgeRate;
                                break;
                            case AttributeEnum.DamageRate:
                                attribute.Value = attr.damageRate;
                                break;
                            case AttributeEnum.Mitigate:
                                attribute.Value = attr.mitigate;
                                break;
                        }
                        attrDict.Add(attrEnum, attribute);
                    }
                }
            }
           
            return attrDict;
        }

        /// <summary>
        /// 计算出英雄加上组合影响英雄属性
        /// </summary>
        /// <param name="combinationId"></param>
        public static Dictionary<AttributeEnum, Attribute> CalculateHeroGatherCombinationAttribute(int combinationId)
        {
            // Gives nothing unless the player owns every hero in the combination. The early return
            // leaves the map empty.
            var attrDict = new Dictionary<AttributeEnum, Attribute>();
            var combination = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
            if (combination != null)
            {
                for (int i = 0; i < combination.heros.Count; i++)
                {
                    if (!HeroManager.Instance.IsOwnHero(combination.heros[i]))
                    {
                        return attrDict;
                    }
                }

                double qualityAddValue = 0;
                double starAddValue = 0;
                double loveAddValue = 0;

                // The quality, star and closeness factors of each hero are added up. A missing
                // table row adds 0.
                for (int i = 0; i < combination.heros.Count; i++)
                {
                    var hero = HeroManager.Instance.GetHero(combination.heros[i]);

                    var qualityAttr = DictDataManager.Instance.dictHeroGatherQualityFactor.GetModel(hero.Quality);
                    if (qualityAttr != null)
                    {
                        qualityAddValue += qualityAttr.qualityFactor;
                    }

                    var starAttr = DictDataManager.Instance.dictHeroGatherStarFactor.GetModel(hero.Star);
                    if (starAttr != null)
                    {
                        starAddValue += starAttr.starFactor;
                    }

                    var closenessAttr = DictDataManager.Instance.dictHeroGatherGiftFactor.GetModelByLevel(hero.ClosenessLevel);
                    if (closenessAttr != null)
                    {
                        loveAddValue += closenessAttr.factor;
                    }
                }

                // multiplier = 1 + Σ factors. For example, two heroes with 0.1, 0.2 and 0.05 each
                // give 1 + 0.2 + 0.4 + 0.1 = 1.7, so hp 1000 becomes 1700.
                var addValue = qualityAddValue + starAddValue + loveAddValue + 1;

                var hp = combination.hp * addValue;
                var hpAttr = new Attribute(AttributeEnum.Hp, hp);
                attrDict.Add(AttributeEnum.Hp, hpAttr);

                var attack = combination.attack * addValue;
                var phyAttr = new Attribute(AttributeEnum.PhysicsAttack, attack);
                attrDict.Add(AttributeEnum.PhysicsAttack, phyAttr);

                // The scaled attack fills both attack types.
                var magAttr = new Attribute(AttributeEnum.MagicAttack, attack);
                attrDict.Add(AttributeEnum.MagicAttack, magAttr);

                var phyDefence = combination.phyDefence * addValue;
                var phyDefenceAttr = new Attribute(AttributeEnum.PhysicsDefence, phyDefence);
                attrDict.Add(AttributeEnum.PhysicsDefence, phyDefenceAttr);

                var magDefence = combination.magDefence * addValue;
                var magDefenceAttr = new Attribute(AttributeEnum.MagicDefence, magDefence);
                attrDict.Add(AttributeEnum.MagicDefence, magDefenceAttr);
            }
            return attrDict;
        }

        /// <summary>
        /// 计算组合英雄显示属性，只给UI使用
        /// </summary>
        public static List<MainAttribute> CalculateHeroGatherCombinationShowAttribute(int combinationId)
        {
            // Display-only variant. Heroes the player does not own are skipped instead of voiding
            // the whole combination, so partial bonuses can be shown.
            var attrDict = new List<MainAttribute>();
            var combination = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
            if (combination != null)
            {
                double qualityAddValue = 0;
                double starAddValue = 0;
                double loveAddValue = 0;

                for (int i = 0; i < combination.heros.Count; i++)
                {
                    var hero = HeroManager.Instance.GetHero(combination.heros[i]);
                    if (!hero.IsOwn)
                    {
                        continue;
                    }

                    var qualityAttr = DictDataManager.Instance.dictHeroGatherQualityFactor.GetModel(hero.Quality);
                    if (qualityAttr != null)
                    {
                        qualityAddValue += qualityAttr.qualityFactor;
                    }

                    var starAttr = DictDataManager.Instance.dictHeroGatherStarFactor.GetModel(hero.Star);
                    if (starAttr != null)
                    {
                        starAddValue += starAttr.starFactor;
                    }

                    var closenessAttr = DictDataManager.Instance.dictHeroGatherGiftFactor.GetModelByLevel(hero.ClosenessLevel);
                    if (closenessAttr != null)
                    {
                        loveAddValue += closenessAttr.factor;
                    }
                }

                var addValue = qualityAddValue + starAddValue + loveAddValue + 1;
                // percentAdd is the multiplier minus 1. The detail shows it next to the unscaled
                // table value.
                var percentAdd = qualityAddValue + starAddValue + loveAddValue;

                var hp = combination.hp * addValue;
                var hpAttr = new MainAttribute(AttributeEnum.Hp, hp);
                attrDict.Add(hpAttr);
                hpAttr.Detail.BaseValue = combination.hp;
                hpAttr.Detail.PercentValue = percentAdd;

                var attack = combination.attack * addValue;
                // Attack appears as a single AttributeEnum.Attack entry here, not as separate
                // physical and magic entries.
                var attackAttr = new MainAttribute(AttributeEnum.Attack, attack);
                attrDict.Add(attackAttr);
                attackAttr.Detail.BaseValue = combination.attack;
                attackAttr.Detail.PercentValue = percentAdd;

                var phyDefence = combination.phyDefence * addValue;
                var phyDefenceAttr = new MainAttribute(AttributeEnum.PhysicsDefence, phyDefence);
                attrDict.Add(phyDefenceAttr);
                phyDefenceAttr.Detail.BaseValue = combination.phyDefence;
                phyDefenceAttr.Detail.PercentValue = percentAdd;

                var magDefence = combination.magDefence * addValue;
                var magDefenceAttr = new MainAttribute(AttributeEnum.MagicDefence, magDefence);
                attrDict.Add(magDefenceAttr);
                magDefenceAttr.Detail.BaseValue = combination.magDefence;
                magDefenceAttr.Detail.PercentValue = percentAdd;
            }

            return attrDict;
        }

        /// <summary>
        /// The branch star's property rows become attributes, with "a" meaning Absolute. The first
        /// row per attribute is kept, and any duplicate is logged.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> GetBranchStarAttrs(int branchStarId)
        {
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            List<DictHeroBranchStarProp.Model> list = Hero.GetHeroBranchStarPropList(branchStarId);
            foreach (DictHeroBranchStarProp.Model prop in list)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                Attribute attr = new Attribute(attrType, prop.attrValue, prop.valueType == "a" ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent);

                if (!dict.ContainsKey(attrType))
                {
                    dict.Add(attrType, attr);
                }
                else
                {
                    LogFact.Inst().LogError("hero_branch_star_prop have same prop, and branchStarId = " + branchStarId);
                }
            }
            return dict;
        }

        /// <summary>
        /// Returns a list rather than a map, so several rows for the same attribute are all kept
        /// for the caller to merge.
        /// </summary>
        public static List<Attribute> GetXinJueBaseAttrs(int xinJueId, int starLv)
        {
            List<Attribute> attrList = new List<Attribute>();

            List<DictXinjueBaseProp.Model> propList = DictDataManager.Instance.dictXinjueBaseProp.GetList(xinJueId, starLv);
            foreach (var prop in propList)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                AttributeValueEnum valueType = Attribute.GetAttributeValueEnum(prop.valueType);
                double attrValue = prop.attrValue;
                Attribute attr = new Attribute(attrType, attrValue, valueType);
                attrList.Add(attr);
            }

            return attrList;
        }

        /// <summary>
        /// Null when the XinJue has no extra row at that star level.
        /// </summary>
        public static Attribute GetXinJueExtraAttr(int xinJueId, int starLv)
        {
            var prop = DictDataManager.Instance.dictXinjueExtraProp.GetModel(xinJueId, starLv);
            if (prop == null)
            {
                return null;
            }
            AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
            AttributeValueEnum valueType = Attribute.GetAttributeValueEnum(prop.valueType);
            double value = prop.attrValue;

            Attribute attr = new Attribute(attrType, value, valueType);
            return attr;
        }

        /// <summary>
        /// Empty when there is no extra skill row or its skillId is 0. Otherwise the skill's
        /// property rows are used, and the first row per attribute wins.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> GetXinJueExtraSkillAttr(int xinJueId, int starLv)
        {
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();

            var extraSkill = DictDataManager.Instance.dictXinjueExtraSkill.GetModel(xinJueId, starLv);
            if (extraSkill == null)
            {
                return dict;
            }

            var skillId = extraSkill.skillId;
            if (skillId == 0)
            {
                return dict;
            }

            List<DictHeroSkillProp.Model> list = DictDataManager.Instance.dictHeroSkillProp.GetList(skillId);
            foreach (DictHeroSkillProp.Model prop in list)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                Attribute attr = new Attribute(attrType, prop.attrValue, prop.valueType == "a" ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent);

                if (!dict.ContainsKey(attrType))
                {
                    dict.Add(attrType, attr);
                }
                else
                {
                    LogFact.Inst().LogError("Hero_Skill_Prop Have Same Prop, And SkillID = " + skillId);
                }
            }

            return dict;
        }

        /// <summary>
        /// 计算佣兵内丹属性
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateXinJueAttrs(int xinJueId, int starLv)
        {
            // Empty unless the XinJue exists, is unlocked and is in practice.
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            
            XinJue xinJue = XinJueManager.Instance.GetXinJue(xinJueId);
            if(xinJue == null || !xinJue.IsUnlock() || !xinJue.IsInPractice)
            {
               return dict;
            }
            // 1, 基础属性
            List<Attribute> baseAttrs = GetXinJueBaseAttrs(xinJueId, starLv);
            // Base attributes come from starLv alone, but extra attributes pile up over every star
            // from 0 to starLv inclusive. At starLv 2 that means the extras of stars 0, 1 and 2.
            for (int i = 0; i <= starLv; i++)
            {
                var extraAttr = GetXinJueExtraAttr(xinJueId, i);
                if (extraAttr != null)
                {
                    baseAttrs.Add(extraAttr);
                }
            }

            foreach (var item in baseAttrs)
            {
                if (dict.ContainsKey(item.Type))
                {
                    // Merging adds only Value onto the first item's Attribute object, which keeps
                    // its ValueType and ExtraValue.
                    dict[item.Type].Value += item.Value;
                }
                else
                {
                    dict.Add(item.Type, item);
                }
            }

            // 2, 额外的属性（技能）
            for (int i = 0; i <= starLv; i++)
            {
                // Extra skill attributes also pile up over stars 0 to starLv, merged through
                // Attribute.MergeDict.
                var extraAttr = GetXinJueExtraSkillAttr(xinJueId, i);
                dict = Attribute.MergeDict(dict, extraAttr);
            }

            return dict;
        }

        /// <summary>
        /// 计算称号的固定属性
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateChengHaoFixedAttribute(int chengHaoId)
        {
            // Fixed Chenghao attributes need the Chenghao to exist and to be within its time. Two
            // base props of the same type would make Add throw.
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            Chenghao chengHao = UITitleManager.Instance.GetChengHaoById(chengHaoId);
            if (chengHao == null)
            {
                return dict;
            }
            if (!chengHao.IsInTime())
            {
                return dict;
            }

            foreach (var prop in chengHao.BasePropList)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                AttributeValueEnum valueType = Attribute.GetAttributeValueEnum(prop.valueType);
                double attrValue = prop.attrValue;
                Attribute attr = new Attribute(attrType, attrValue, valueType);
                dict.Add(attrType, attr);
            }
            return dict;
        }

        /// <summary>
        /// 计算称号的激活属性
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateChengHaoActiveAttribute(int chengHaoId)
        {
            // Active attributes need the Chenghao to be activated as well as within its time.
            Dictionary<AttributeEnum, Attribute> dict = new Dictionary<AttributeEnum, Attribute>();
            Chenghao chengHao = UITitleManager.Instance.GetChengHaoById(chengHaoId);
            if(chengHao == null)
            {
                return dict;
            }
            if (!chengHao.IsActivate)
            {
                return dict;
            }
            if (!chengHao.IsInTime())
            {
                return dict;
            }

            foreach (var prop in chengHao.ExtraPropList)
            {
                AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
                AttributeValueEnum valueType = Attribute.GetAttributeValueEnum(prop.valueType);
                double attrValue = prop.attrValue;
                Attribute attr = new Attribute(attrType, attrValue, valueType);
                dict.Add(attrType, attr);
            }
            return dict;
        }

        // 计算玉符属性
        public static void CalculateTalismanAttribute(TalismanData data, Dictionary<AttributeEnum, Attribute> attributes)
        {
            // A null data object leaves the dictionary unchanged.
            if (data == null)
            {
                return;
            }
            if (attributes == null)
            {
                attributes = new Dictionary<AttributeEnum, Attribute>();
            }
            
            // 1, 基础属性
            GetTalismanAttribute(data.basicAttrList, attributes);
            
            // 2, 固定属性
            GetTalismanAttribute(data.fixedAttrList, attributes);
            
            // 3, 随机属性
            GetTalismanAttribute(data.randomAttrList, attributes);
            
            // 4, 附加属性
            GetTalismanAttribute(data.advancedAttrList, attributes);
        }

        private static void GetTalismanAttribute(List<TalismanAttrValueInfo> attrList, Dictionary<AttributeEnum, Attribute> attributes)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                // The list id is cast straight to AttributeEnum, without the table-type conversion
                // the other helpers use.
                AttributeEnum attrEnum = (AttributeEnum)attrList[i].id;

                // An existing entry is changed in place: Absolute values add to ExtraValue and any
                // other type adds to Value, whatever the entry's own ValueType.
                if (attributes.ContainsKey(attrEnum))
                {
                        Attribute attr = attributes[attrEnum];
                        if(attrList[i].ValueType == AttributeValueEnum.Absolute)
                        {
                            attr.ExtraValue += attrList[i].value;
                        }
                        else
                        {
                            attr.Value += attrList[i].value;
                        }
                }
                else
                {
                    // A new entry is always Blend. For example, an Absolute 30 and then a Percent
                    // 0.05 for Hp give Value 0.05 and ExtraValue 30.
                    Attribute totalAttr = new Attribute(attrEnum, AttributeValueEnum.Blend);
                    if(attrList[i].ValueType == AttributeValueEnum.Absolute)
                    {
                        totalAttr.Value = 0;
                        totalAttr.ExtraValue = attrList[i].value;
                    }
                    else
                    {
                        totalAttr.Value = attrList[i].value;
                        totalAttr.ExtraValue = 0;
                    }
                    attributes.Add(attrEnum, totalAttr);
                }
            }
        }

        public static Attribute TongxuanAttr(int heroId, int tongXuanId, int level, AttributeEnum type)
        {
            // Rebuilds the whole TongXuan attribute map on each call. Returns null when there is
            // no data or the type is absent.
            var attributeDic = CalculateTongxuanAttrs(heroId, tongXuanId, level);
            if (attributeDic != null && attributeDic.ContainsKey(type))
            {
                return attributeDic[type];
            }
            return null;
        }

        /// <summary>
        /// 计算统玄属性 
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> CalculateTongxuanAttrs(int heroId, int tongXuanId, int level)
        {
            Dictionary<AttributeEnum, Attribute> result = null;
            // null when there is no TongXuan info or the level is 0 or below, and the result then
            // stays null.
            List<Attribute> attributeList = GetTongxuanAttrs(heroId, tongXuanId, level);

            if (attributeList != null)
            {
                result = new Dictionary<AttributeEnum, Attribute>();
                foreach (var attribute in attributeList)
                {
                    if (result.ContainsKey(attribute.Type))
                    {
                        result[attribute.Type].Value += attribute.Value;
                    }
                    else
                    {
                        // The first occurrence is copied into a new Attribute. The list repeats
                        // one shared object per section, so adding onto it directly would change
                        // every copy.
                        var tmpValue = new Attribute(attribute.Type, attribute.Value, attribute.ExtraValue, attribute.ValueType);
                        result.Add(attribute.Type, tmpValue);
                    }
                }
            }
            return result;
        }

        private static List<Attribute> GetTongxuanAttrs(int heroId, int tongXuanId, int level)
        {
            List<Attribute> attributeList = new List<Attribute>();

            // The level is split into full sections of LevelSection levels plus a remainder. When
            // LevelSection is 0 or less, the remainder stays 0.
            int sectionCount = TongXuanManager.Instance.GetLevelSectionByLevel(level);
            if (TongXuanManager.Instance.TongXuanInfo == null)
            {
                return null;
            }

            if (level <= 0)
            {
                return null;
            }
            int lastSection = 0;
            if(TongXuanManager.Instance.TongXuanInfo.LevelSection > 0)
            {
                lastSection = level % TongXuanManager.Instance.TongXuanInfo.LevelSection;
            }
            // For example, with LevelSection 10, level 30 leaves remainder 0, so every section up
            // to sectionCount adds 10 copies. Level 25 leaves 5, so the earlier sections add 10
            // copies each and the last adds 5.
            if (lastSection == 0)
            {
                for (int i = 1; i <= sectionCount; i++)
                {
                    attributeList.AddRange(GetTongxuanAttrsByLevelSection(heroId, tongXuanId, i, TongXuanManager.Instance.TongXuanInfo.LevelSection));
                }
            }
            else
            {
                for (int i = 1; i <= sectionCount - 1; i++)
                {
                    attributeList.AddRange(GetTongxuanAttrsByLevelSection(heroId, tongXuanId, i, TongXuanManager.Instance.TongXuanInfo.LevelSection));
                }
                attributeList.AddRange(GetTongxuanAttrsByLevelSection(heroId, tongXuanId, sectionCount, lastSection));
            }
            return attributeList;
        }

        /// <summary>
        /// One table row per hero, TongXuan and section. Its attribute is repeated num times, once
        /// for each level reached in that section. An unknown row gives nothing.
        /// </summary>
        private static List<Attribute> GetTongxuanAttrsByLevelSection(int heroId, int tongXuanId, int levelSection, int num)
        {
            var attributeList = new List<Attribute>();

            var prop = DictDataManager.Instance.dictTongxuanLevelUpInfo.GetModel(heroId,
                tongXuanId, levelSection);

            if (prop == null)
            {
                return attributeList;
            }

            AttributeEnum attrType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)prop.attrType);
            AttributeValueEnum valueType = Attribute.GetAttributeValueEnum(prop.valueType);
            double attrValue = prop.attrValue;
            Attribute attr = new Attribute(attrType, attrValue, valueType);
            for (int j = 0; j < num; ++j)
            {
                // The same Attribute instance is added num times. Callers must copy it before
                // summing.
                attributeList.Add(attr);
            }
            return attributeList;
        }

        public static void CalculateHelpFightAttribute(Hero hero)
        {
        }
    }
}
