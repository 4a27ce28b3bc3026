/*
 * Models one hero skill: its id, owning hero, base level and extra level, with the static row from
 * the hero skill table looked up again on each access. Static helpers answer table questions such
 * as link-chain positions, skill kind, per-level description text and level-table rows. Instance
 * methods combine that row with HeroManager, SkillManager, UserManager and SkillPointManager state
 * to decide unlocking, level-up eligibility and the red-dot tip. InitData must run before other
 * instance members, since Id and HeroId read 0 until then. UpdateData re-initializes and
 * recomputes the cached attribute table, while the red-dot result stays cached until
 * UpdateTipRedState runs.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class Skill
    {
        private int m_skillId;                  // 技能Id。

        private int m_heroId;                   // 英雄Id。
        private int m_skillLevel;               // 技能等级.
        private int m_skillExtraLevel;          // 技能附加等级。

        /// <summary>
        /// Cached attribute table keyed by attribute type; it stays null until UpdateData or the
        /// first GetAttribute call computes it, and InitData alone leaves it unchanged even when
        /// levels change.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_skillAttribute;      // 技能属性.
        /// <summary>
        /// Cached level-up red-dot result; Unkown means not computed yet, so GetTipRedLevelUpState
        /// fills it once and later changes in gold, points or hero level show only after
        /// UpdateTipRedState runs.
        /// </summary>
        private TipRedState m_tipRed_levelUp = TipRedState.Unkown;          // 是否显示技能升级红点。

        public Skill() { }

        // 技能Id
        public int Id
        {
            get { return m_skillId; }
        }

        // 英雄Id
        public int HeroId
        {
            get { return m_heroId; }
        }

        // 技能等级（基础等级 + 额外等级）
        public int Level
        {
            // Effective level used by descriptions, prerequisite checks of other skills and
            // level-up checks; for example base 5 with extra 2 gives 7.
            get { return m_skillLevel + m_skillExtraLevel; }
        }

        // 技能基础等级
        public int BaseLevel
        {
            get { return m_skillLevel; }
        }

        // 技能额外等级
        public int ExtraLevel
        {
            set
            {
                m_skillExtraLevel = value;
                // Negative input is clamped to 0 here, but the four-argument InitData writes the
                // field directly without this check.
                if (m_skillExtraLevel < 0)
                {
                    m_skillExtraLevel = 0;
                }
            }
            get { return m_skillExtraLevel; }
        }


        // D表数据模型
        public DictHeroSkill.Model Model
        {
            // Not cached: each read looks the row up again by Id, so before InitData it queries id
            // 0.
            get { return GetModel(Id); }
        }

        #region 静态方法

        /// <summary>
        /// 获取技能D表数据
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static DictHeroSkill.Model GetModel(int skillId)
        {
            return DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
        }
        /// <summary>
        /// Returns a one-entry dictionary mapping the next skill in the link chain to its position.
        /// With a chain {1:101, 2:102, 3:103}, id 102 gives {103:3}, id 103 runs past the end and
        /// wraps to {101:1}, and an id absent from its own chain gives {id:0}.
        /// </summary>
        public static Dictionary<int, int> GetNextLinkSkillId(int skillId)
        {
            int curSkillId = skillId;
            int pos = 0;
            Dictionary<int, int> nextLinkSkillId = new Dictionary<int, int>();
            var linkDic = GetLinkSkillDic(skillId);
            // The chain is keyed by position, so the skill's own position has to be found by
            // scanning the values.
            if (linkDic.ContainsValue(skillId))
            {
                foreach (var p in linkDic)
                {
                    if (p.Value == skillId)
                    {
                        pos = p.Key;
                        pos += 1;
                        break;
                    }
                }
                if (linkDic.ContainsKey(pos))
                {
                    curSkillId = linkDic[pos];
                }
                else
                {
                    // No entry follows the current one, so the result restarts at position 1 with
                    // the chain's first skill.
                    pos = 1;
                    curSkillId = GetFirstLinkSkillId(skillId);
                }
            }
            nextLinkSkillId.Add(curSkillId, pos);
            return nextLinkSkillId;
        }

        /// <summary>
        /// 获取是否是最后一个连携技
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static bool IsLastLinkSkill(int skillId)
        {
            // Finds the highest position and compares its skill to skillId; for {1:101, 2:102}
            // only 102 is last. An empty chain leaves maxPos at 0, so the result stays true unless
            // position 0 exists.
            bool isLast = true;
            int maxPos = 0;
            var linkDic = GetLinkSkillDic(skillId);
            foreach (int pos in linkDic.Keys)
            {
                if (pos > maxPos)
                {
                    maxPos = pos;
                }
            }
            if (linkDic.ContainsKey(maxPos))
            {
                isLast = linkDic[maxPos] == skillId;
            }
            return isLast;
        }

        /// <summary>
        /// 获取连携技装载顺序字典
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static Dictionary<int, int> GetLinkSkillDic(int skillId)
        {
            var linkSkillDic = DictDataManager.Instance.dictHeroSkill.GetLinkSkill(skillId);
            return linkSkillDic;
        }

        /// <summary>
        /// 获取排序连携技装载顺序字典
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static Dictionary<int, int> GetSortLinkSkillDic(int skillid)
        {
            // Copies the chain into a new dictionary, adding entries in ascending position order;
            // keys 3, 1, 2 are added as 1, 2, 3.
            var linkSkill = GetLinkSkillDic(skillid);
            List<int> keyList = new List<int>();
            foreach (int key in linkSkill.Keys)
            {
                keyList.Add(key);
            }
            keyList.Sort();
            Dictionary<int, int> sortLinkSkillDic = new Dictionary<int, int>();
            foreach (int sortkey in keyList)
            {
                if (linkSkill.ContainsKey(sortkey))
                {
                    sortLinkSkillDic.Add(sortkey, linkSkill[sortkey]);
                }
            }

            return sortLinkSkillDic;
        }

        /// <summary>
        /// 获取排序连携技装载序列
        /// </summary>
        /// <param name="skillid"></param>
        /// <returns></returns>
        public static int GetLinkSkillSeq(int skillid)
        {
            // Linear scan by value; 0 is returned when the skill is not found in its chain.
            var linkSkill = GetLinkSkillDic(skillid);
            int defaultSeq = 0;
            foreach (int seq in linkSkill.Keys)
            {
                if (linkSkill[seq] == skillid)
                {
                    return seq;
                }
            }

            return defaultSeq;
        }
        /// <summary>
        /// 判断技能ID是否是连技的第1个
        /// </summary>
        /// <param name="skillid"></param>
        /// <returns></returns>
        public static bool IsFirstLinkSkill(int skillid)
        {
            bool curIsFirst = false;
            // Position 1 marks the first skill of a chain; when the chain has no position 1 the
            // comparison is against 0.
            if (skillid == GetFirstLinkSkillId(skillid))
            {
                curIsFirst = true;
            }
            return curIsFirst;
        }

        /// <summary>
        /// 根据技能获取它的连携技的第一个
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static int GetFirstLinkSkillId(int skillId)
        {
            var linkSkillDic = DictDataManager.Instance.dictHeroSkill.GetLinkSkill(skillId);
            int firstSkillId;
            // 0 when the chain has no entry at position 1.
            return linkSkillDic.TryGetValue(1, out firstSkillId) ? firstSkillId : 0;
        }

        /// <summary>
        /// Collects ids of the hero's Attack-kind rows in the order GetListModel returns them.
        /// </summary>
        public static List<int> GetAttactSkillId(int HeroId)
        {
            List<int> skillIds = new List<int>();
            foreach (var model in GetListModel(HeroId))
            {
                if (model.kind == (int)SkillKindEnum.Attack)
                {
                    skillIds.Add(model.id);
                }
            }
            return skillIds;
        }
        /// <summary>
        /// 获取技能种类
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static SkillKindEnum GetSkillKind(int skillId)
        {
            DictHeroSkill.Model model = GetModel(skillId);
            // A missing table row yields Unkown instead of reading fields from an absent row.
            if (model != null)
            {
                return (SkillKindEnum)model.kind;
            }
            return SkillKindEnum.Unkown;
        }

        /// <summary>
        /// 获取一个英雄的技能数据字典
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public static List<DictHeroSkill.Model> GetListModel(int heroId)
        {
            return DictDataManager.Instance.dictHeroSkill.GetList_heroId(heroId);
        }

        /// <summary>
        /// 获取技能等级表数据
        /// </summary>
        /// <param name="kind">技能种类</param>
        /// <param name="skillIndex">技能序号</param>
        /// <param name="heroAptitude">英雄资质</param>
        /// <param name="level">等级</param>
        /// <returns></returns>
        public static DictHeroSkillLevel.Model GetLevelModel(SkillKindEnum kind, int skillIndex, int heroAptitude, int level)
        {
            return DictDataManager.Instance.dictHeroSkillLevel.GetModel((int)kind, skillIndex, heroAptitude, level);
        }

        /// <summary>
        /// 获取某技能种类的最大等级（这个技能种类所有技能的最大等级）
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static int GetMaxLevel(SkillKindEnum kind)
        {
            return DictDataManager.Instance.dictHeroSkillLevel.GetMaxLevel((int)kind);
        }

        /// <summary>
        /// 获取技能描述
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static string GetSkillDesc(int skillId, int level)
        {
            DictHeroSkill.Model model = GetModel(skillId);
            string rawDesc = model.skillDesc;
            // Each placeholder i in skillDesc gets base[i] + (level - 1) * grow[i]: base 10 and
            // grow 2.5 give 10 at level 1, 12.5 at level 2 and 15 at level 3. The array is sized
            // by the grow list while the loop also stops at the shorter base list, so unmatched
            // slots stay null and format as empty text.
            string[] paramsContent = new string[model.skillDescGrowValue.Count];
            for (int i = 0; i < model.skillDescGrowValue.Count && i < model.skillDescBaseValue.Count; i++)
            {
                double tmpValue = model.skillDescBaseValue[i] + (level - 1) * model.skillDescGrowValue[i];
                // Whole values print without decimals, such as 15, and others with one decimal
                // through F1, such as 12.5.
                if (MathsTools.IsInt(tmpValue))
                {
                    paramsContent[i] = string.Format("{0}", (int)tmpValue);
                }
                else
                {
                    paramsContent[i] = string.Format("{0:F1}", tmpValue);
                }
            }

            string skillDesc = string.Format(rawDesc, paramsContent);
            return skillDesc;
        }


        #endregion

        /// <summary>
        /// 技能种类
        /// </summary>
        /// <returns></returns>
        public SkillKindEnum GetKind()
        {
            return (SkillKindEnum)Model.kind;
        }

        /// <summary>
        /// 技能名称
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return Model.skillName;
        }

        /// <summary>
        /// 技能描述
        /// </summary>
        /// <returns></returns>
        public string GetDesc()
        {
            return GetSkillDesc(Id, Level);
        }

        /// <summary>
        /// 获取被强化的那个技能
        /// </summary>
        /// <returns></returns>
        public int GetBeStrengthenedSkillId()
        {
            // Only passive skills report a strengthened target; every other kind returns 0.
            if (GetKind() != SkillKindEnum.PassiveSkill)
            {
                return 0;
            }
            return Model.strengthenSkillId;
        }

        #region 解锁条件相关

        /// <summary>
        /// 是否解锁了
        /// </summary>
        /// <returns></returns>
        public bool IsUnlock()
        {
            // Checks run in order: owned hero, hero level, hero star, then prerequisite skill, and
            // the first unmet one returns false.
            if (!HeroManager.Instance.IsOwnHero(HeroId)) { return false; }

            Hero hero = HeroManager.Instance.GetHero(HeroId);

            // 英雄等级是否满足需求
            if (hero.Level < GetHeroLevelLimit()) { return false; }

            // 英雄星级是否满足需求
            if (hero.Star < GetHeroStarLimit()) { return false; }

            // 依赖前置技能是否满足需求
            int preSkillId = GetPreSkillId();
            // A preSkillId of 0 means no prerequisite. The prerequisite's Level includes its extra
            // level, and a prerequisite missing from the hero's skills counts as unmet.
            if (preSkillId != 0)
            {
                Skill preSkill = SkillManager.Instance.GetSkillByHeroId(HeroId, preSkillId);
                if (preSkill == null || preSkill.Level < GetPreSkillLevel()) { return false; }
            }

            return true;
        }

        /// <summary>
        /// 英雄等级限制
        /// </summary>
        /// <returns></returns>
        public int GetHeroLevelLimit()
        {
            return Model.heroLevelLimit;
        }

        /// <summary>
        /// 英雄星级限制
        /// </summary>
        /// <returns></returns>
        public int GetHeroStarLimit()
        {
            return Model.heroStarLimit;
        }

        /// <summary>
        /// 获取此技能要求的前置技能id
        /// </summary>
        /// <returns></returns>
        public int GetPreSkillId()
        {
            return Model.preSkillId;
        }

        /// <summary>
        /// 获取此技能要求的前置技能等级限制
        /// </summary>
        /// <returns></returns>
        public int GetPreSkillLevel()
        {
            return Model.preSkillLevel;
        }

        #endregion

        #region 升级相关

        /// <summary>
        /// 获取此技能对应的技能种类的最大等级
        /// </summary>
        /// <returns></returns>
        public int GetMaxLevel()
        {
            // The cap comes from the level table per skill kind and is shared by all skills of
            // that kind.
            return GetMaxLevel(GetKind());
        }

        /// <summary>
        /// 升级到指定等级，花费的技能点
        /// </summary>
        /// <param name="toLevel"></param>
        /// <returns></returns>
        public int GetLevelUpCostSkillPoint(int toLevel)
        {
            // Every level costs one skill point regardless of toLevel.
            return 1;
        }

        /// <summary>
        /// 升级到指定等级，花费的金币
        /// </summary>
        /// <param name="toLevel"></param>
        /// <returns></returns>
        public int GetLevelUpCostGold(int toLevel)
        {
            // Gold comes from the level-table row keyed by kind, skillIndex, the hero's aptitude
            // and the target level; a missing hero row or level row costs 0.
            DictHero.Model heroModel = Hero.GetModel(Model.heroId);
            if (heroModel == null) { return 0; }
            DictHeroSkillLevel.Model model = GetLevelModel(GetKind(), Model.skillIndex, heroModel.aptitude, toLevel);
            if (model != null)
            {
                return model.costGold;
            }
            return 0;
        }

        /// <summary>
        /// 该技能可升级至最大等级
        /// </summary>
        /// <returns></returns>
        public int GetCanUpgradeMaxLevel()
        {
            // At or above the kind's cap the cap is returned; otherwise the hero's level is the
            // limit, e.g. cap 60, skill 30, hero 40 gives 40.
            if (Level >= GetMaxLevel())
            {
                return GetMaxLevel();
            }
            Hero hero = HeroManager.Instance.GetHero(HeroId);
            return hero.Level;
        }

        /// <summary>
        /// 是否满足升级条件（可以升级吗）
        /// </summary>
        /// <returns></returns>
        public bool IsCanLevelUp()
        {
            // 判断升级相关条件 =========================================
            // 如果此技能已经满级
            if (Level >= GetMaxLevel())
            {
                return false;
            }

            // 是否达到英雄等级上线
            Hero hero = HeroManager.Instance.GetHero(HeroId);
            // The skill must stay strictly below the hero's level: with a hero at 40 a skill at 39
            // may rise to 40, but a skill at 40 stops here.
            if (hero.Level <= Level)
            {
                return false;
            }

            // 升级是否买得起（金币）
            int cost = GetLevelUpCostGold(Level + 1);
            if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < cost)
            {
                return false;
            }

            // 升级是否买的起（技能点）
            int skillPointCost = GetLevelUpCostSkillPoint(Level + 1);
            if (SkillPointManager.Instance.CurPlayerSkillPoint.CurPoint < skillPointCost)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 数据相关

        /// <summary>
        /// 初始化技能信息
        /// </summary>
        /// <param name="instHeroSkill"></param>
        public void InitData(InstHeroSkill instHeroSkill)
        {
            // Only hero id, skill id and base level come from the server record; the current extra
            // level is kept.
            InitData(instHeroSkill.heroId, instHeroSkill.skillId, instHeroSkill.skillLevel);
        }

        /// <summary>
        /// 初始化技能信息
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <param name="skillLevel"></param>
        public void InitData(int heroId, int skillId, int skillLevel)
        {
            // Passes the existing m_skillExtraLevel through so re-initializing does not reset
            // bonus levels.
            InitData(heroId, skillId, skillLevel, m_skillExtraLevel);
        }

        /// <summary>
        /// 初始化技能信息
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="skillId"></param>
        /// <param name="skillLevel"></param>
        public void InitData(int heroId, int skillId, int skillLevel, int extraLevel)
        {
            m_heroId = heroId;
            m_skillId = skillId;
            m_skillLevel = skillLevel;
            m_skillExtraLevel = extraLevel;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="instHeroSkill"></param>
        public void UpdateData(InstHeroSkill instHeroSkill)
        {
            // Fields are set first because the attribute calculation receives this and reads the
            // new id and levels.
            InitData(instHeroSkill);

            // 重新计算技能属性
            m_skillAttribute = AttributeCalculateTools.CalculateSkillAttribute(this);
        }

        /// <summary>
        /// 根据属性类型返回该属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Attribute GetAttribute(AttributeEnum type)
        {
            // Computed lazily on first use when UpdateData has not run yet.
            if (m_skillAttribute == null)
            {
                m_skillAttribute = AttributeCalculateTools.CalculateSkillAttribute(this);
            }
            if (m_skillAttribute.ContainsKey(type))
            {
                return m_skillAttribute[type];
            }
            else
            {
                // An attribute type absent from the table returns a new Attribute of that type,
                // which is not stored in the cache.
                return new Attribute(type);
            }
        }

        #endregion

        #region Tip相关

        public TipRedState GetTipRedState()
        {
            // Unlocking is evaluated on every call, while the level-up part below uses the cached
            // red-dot state.
            if (!IsUnlock()) { return TipRedState.Hide; }

            SkillKindEnum kind = GetKind();
            // Attack and passive skills never show a red dot.
            if (kind == SkillKindEnum.Attack || kind == SkillKindEnum.PassiveSkill)
            {
                return TipRedState.Hide;
            }

            if (GetTipRedLevelUpState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }

            return TipRedState.Hide;
        }

        /// <summary>
        /// 是否显示技能升级红点
        /// </summary>
        /// <returns></returns>
        public TipRedState GetTipRedLevelUpState()
        {
            // Computed on first query; later calls return the cached value until UpdateTipRedState
            // runs again.
            if (m_tipRed_levelUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }
            return m_tipRed_levelUp;
        }

        /// <summary>
        /// 更新技能红点状态
        /// </summary>
        public void UpdateTipRedState()
        {
            // Set to Hide first so every early return leaves a known value instead of Unkown.
            m_tipRed_levelUp = TipRedState.Hide;
            if (!IsUnlock()) { return; }

            SkillKindEnum kind = GetKind();
            if (kind == SkillKindEnum.Attack || kind == SkillKindEnum.PassiveSkill)
            {
                return;
            }

            m_tipRed_levelUp = IsCanLevelUp() ? TipRedState.Show : TipRedState.Hide;
        }

        #endregion
    }
}
