using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// Instances are mutable and keep derived data (attribute dictionaries, tip states) that stays
    /// cached until the matching Update or Refresh method runs again after the underlying data
    /// changes.
    /// </summary>
    public class Hero
    {
        //---------------------------------------------------
        public enum HeroModelUseType
        {
            /// <summary>
            /// 竞技场
            /// </summary>
            Arena = 1,

            /// <summary>
            /// 阵容
            /// </summary>
            ZhenRong = 2,

            /// <summary>
            /// 军阶提升
            /// </summary>
            JunJie = 3,

            /// <summary>
            /// 三世轮回
            /// </summary>
            BreakThrough = 4,

            /// <summary>
            /// 野外BOSS
            /// </summary>
            YewaiBoss = 5,

            /// <summary>
            /// 神将召唤
            /// </summary>
            GetHero = 6,

            /// <summary>
            /// 等级
            /// </summary>
            Result = 7,

            /// <summary>
            /// 国家
            /// </summary>
            Country = 9,
            /// <summary>
            /// 法宝
            /// </summary>
            Talisman = 10
        }

        //---------------------------------------------------
        private int m_typeId;
        /// <summary>
        /// Current hero level; IsCanLevelUp also compares it against the player's level, and the
        /// quality and star checks compare it against table level requirements.
        /// </summary>
        private int m_level;
        private int m_currentExp;//当前等级经验
        private int m_quality;
        private int m_star;
        /// <summary>
        /// Each InitData call replaces this with a new HeroFightPower, so a reference taken earlier
        /// from FightPower goes stale. UpdateFightPower changes it in place, and
        /// UpdateSumAttributeTmp replaces it with a locally calculated value.
        /// </summary>
        private HeroFightPower m_fightPower;

        /// <summary>
        /// Keyed by the equip table's partId, because IsOwnEquip indexes it with equipModel.partId.
        /// It is set only by InitHeroEquip or SetHeroEquip and must be set before the tip methods
        /// run for an owned hero, since they iterate its values.
        /// </summary>
        private Dictionary<int, Equip> m_equips;// int little id, equip who_which full_id
        /// <summary>
        /// Built by SkillManager in InitHeroSkill; UpdateHeroSkill passes it to listeners but does
        /// not reassign it.
        /// </summary>
        private Dictionary<int, Skill> m_skills;// int little level_id, skill who_which id
        /// <summary>
        /// Maps a slot index to a skill id. InitHeroSkillPos rebuilds it from scratch each time,
        /// and IsSkillPosSame compares it entry by entry.
        /// </summary>
        private Dictionary<int, int> m_skillPos;// key, 1,2,3, value: 0 noactive // skill_id
        private Dictionary<int, ChongXue> m_xues;//int little xue id, 当前英雄穴位信息
        /// <summary>
        /// Created lazily by AddHeroXinJue. InitHeroXinjue only updates entries already present, so
        /// the defaults must be loaded before server data is applied.
        /// </summary>
        private Dictionary<int, XinJue> m_xinJues; // 当前英雄所有心诀信息
        /// <summary>
        /// Written through the Talisman property, whose setter can refuse a value.
        /// </summary>
        private TalismanData m_talisman;
        private Dictionary<int, TongXuan> m_tongXuans;//int little dongxuan id, dong info
        
        private int m_closenessLevel;
        private int m_closenessExp;

        /// <summary>
        /// Ids of activated branch stars. Only the protobuf InitData overload assigns it, so it
        /// stays null unless that overload has run, and IsBranchStarActive then reports false.
        /// </summary>
        private HashSet<int> m_branchStarIds;

        /// <summary>
        /// Created with the object, so HelpFight is never null; InitHelpFight stamps it with this
        /// hero's id.
        /// </summary>
        private HelpFight m_helpFight = new HelpFight();

        /// <summary>
        /// Lazy cache of this hero's own attributes, filled on first GetHeroAttribute call or by
        /// UpdateHeroAttribute.
        /// </summary>
        Dictionary<AttributeEnum, Attribute> m_attribute_dict;
        /// <summary>
        /// Lazy cache of the summed attributes, filled by GetSumAttribute, UpdateSumAttribute or
        /// UpdateSumAttributeTmp.
        /// </summary>
        Dictionary<AttributeEnum, Attribute> m_sum_attribute_dict;

        /// <summary>
        /// Lazy cache of the closeness bonus attributes; only RefreshHeroGatherAttribute recomputes
        /// it once it is set.
        /// </summary>
        Dictionary<AttributeEnum, Attribute> gatherAttribute;

        /// <summary>
        /// The four tip states start as Unkown, meaning not yet computed. The first getter that
        /// sees Unkown runs UpdateTipRedState, which sets all four together.
        /// </summary>
        TipRedState m_tipRed_summon = TipRedState.Unkown;
        TipRedState m_tipRed_levelUp = TipRedState.Unkown;
        TipRedState m_tipRed_starUp = TipRedState.Unkown;
        TipRedState m_tipRed_qualityUp = TipRedState.Unkown;

        /// <summary>
        /// Leaves every field at its default; the hero has no id until one of the InitData
        /// overloads runs.
        /// </summary>
        public Hero()
        {
        }

        public int Id
        {
            get { return m_typeId; }
        }

        public int Level
        {
            get { return m_level; }
        }

        public int LevelExp
        {
            get { return m_currentExp; }
        }

        public int Quality
        {
            get { return m_quality; }
        }

        public int Star
        {
            get
            {
                return m_star;
            }
        }

        public DictHero.Model Model
        {
            // Looks the row up in the hero table on every access. AttackType and the instance
            // upgrade helpers dereference the result directly, so they need an id that has a row
            // in that table.
            get { return GetModel(m_typeId); }
        }

        public int SummonGoodsId
        {
            get
            {
                // The summon table row gives the goods needed to summon this hero; IsCanStarUp
                // also counts these goods as star-up stones. With no summon row the value is 0.
                var model = GetSummonModel(m_typeId);
                if (model != null)
                    return model.summonGoodsId;
                return 0;
            }
        }

        public int SummonGoodsNum
        {
            get
            {
                var model = GetSummonModel(m_typeId);
                if (model != null)
                    return model.summonGoodsNum;
                return 0;
            }
        }

        public int SummonGoodsCostGold
        {
            get
            {
                var model = GetSummonModel(m_typeId);
                // Gold cost read from the same summon row; 0 when the hero has no summon row.
                if (model != null)
                    return model.summonGold;
                return 0;
            }
        }

        public DictHeroAnimation.Model GetHeroAniModel
        {
            get
            {
                var model = GetSummonModel(m_typeId);
                // Follows the summon row's getHeroAniId into the animation table; the result is
                // null only when there is no summon row.
                if (model != null)
                    return DictDataManager.Instance.dictHeroAnimation.Dict[model.getHeroAniId];
                return null;
            }
        }

        public bool IsOwn
        {
            get
            {
                // Ownership is held by HeroManager, not by this object, so a Hero can exist for a
                // hero the player does not own; the tip methods branch on this.
                return HeroManager.Instance.IsOwnHero(Id);
            }
        }

        public Dictionary<int, Equip> Equips
        {
            get
            {
                return m_equips;
            }
        }

        public Dictionary<int, Skill> Skills
        {
            get
            {
                return m_skills;
            }
        }

        public Dictionary<int, int> SkillPos
        {
            get
            {
                return m_skillPos;
            }
        }

        /// <summary>
        /// 获取当前重穴信息
        /// </summary>
        public Dictionary<int, ChongXue> Xues
        {
            get
            {
                return m_xues;
            }
        }

        /// <summary>
        /// 获取当前心诀信息
        /// </summary>
        public Dictionary<int, XinJue>  XinJues
        {
            get
            {
                return m_xinJues;
            }
        }

        /// <summary>
        /// 获取当前法宝信息
        /// </summary>
        public TalismanData Talisman
        {
            get
            {
                return m_talisman;
            }
            set
            {
                //装身上的法宝，和实际穿戴的不一致，则装备无效
                if (value != null && m_talisman != null && value.equippedHeroId != this.Id)
                    return;
                // Null is always accepted and clears the talisman. A non-null value is refused
                // only when a talisman is already held and the new one's equippedHeroId differs
                // from Id; with none held, any value is stored. Example: hero 5 holding a talisman
                // is given one with equippedHeroId 7, so the assignment is ignored.
                m_talisman = value;
            }
        }

        /// <summary>
        /// 获取当前英雄通玄信息
        /// </summary>
        public Dictionary<int, TongXuan> TongXuan
        {
            get
            {
                return m_tongXuans;
            }
        }

        public HashSet<int> ActiveBranchStarIds
        {
            get
            {
                return m_branchStarIds;
            }
        }

        public HeroFightPower FightPower
        {
            get
            {
                return m_fightPower;
            }
        }

        public AttackEnum AttackType
        {
            get
            {
                // Casts the table's integer attack type; IsAttributeValid reads the same field as
                // raw numbers 0 and 1.
                return (AttackEnum)Model.attackType;
            }
        }

        public AttributeEnum AttackAttribute
        {
            get
            {
                // Only Magic maps to MagicAttack; every other attack type maps to PhysicsAttack.
                // GetBranchStarAtr uses this to keep only the matching attack attribute.
                return AttackType == AttackEnum.Magic ? AttributeEnum.MagicAttack : AttributeEnum.PhysicsAttack;
            }
        }
      

        public int ClosenessLevel
        {
            get
            {
                return m_closenessLevel;
            }
        }

        public int ClosenessExp
        {
            get
            {
                return m_closenessExp;
            }
        }

        public HelpFight HelpFight
        {
            get
            {
                return m_helpFight;
            }
        }

        public Hero Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the equip, skill and other
            // dictionaries, the fight power and the help-fight object with the original until one
            // of them replaces a field.
            return (Hero)MemberwiseClone();
        }

        public bool IsVaild()
        {
            // A hero counts as valid only if it has a hero-table row whose canSummon is positive.
            return Model != null && Model.canSummon > 0;
        }

        public void InitData(PB.InstPlayerHero hero)
        {
            // Overwrites the scalar fields from the server message; equips, skills, xues and the
            // other collections are loaded by their own Init methods, not here.
            m_typeId = hero.heroId;
            m_level = hero.heroLevel;
            m_currentExp = hero.currentExp;
            m_quality = hero.heroQualityId;
            m_star = hero.star;
            // A fresh fight-power object is built on every call instead of updating the existing
            // one.
            m_fightPower = new HeroFightPower();
            m_fightPower.InitData(hero.fightPower);
            m_closenessLevel = hero.closenessLevel;
            m_closenessExp = hero.closenessExp;
            // The branch-star set is rebuilt from the message, so stars missing from the new
            // message are dropped.
            m_branchStarIds = new HashSet<int>();
            for (int i = 0; i < hero.branchStarIds.Count; ++i)
                m_branchStarIds.Add(hero.branchStarIds[i]);
            // Must follow the assignment of m_typeId, since InitHelpFight copies Id into the
            // help-fight object.
            InitHelpFight();
        }

        /// <summary>
        /// Builds a hero from an id and optional values, for example a not-yet-owned hero; it does
        /// not touch m_branchStarIds or closeness exp.
        /// </summary>
        public void InitData(int heroId, int level = 1, int levelExp = 0 , int quality = 1, int star = 1,int closnessLevel = 1)
        {
            m_typeId = heroId;
            m_level = level;
            m_currentExp = levelExp;
            m_quality = quality;
            m_star = star;
            m_closenessLevel = closnessLevel;
            m_fightPower = new HeroFightPower();
            // Fight power starts with all five values at zero because no server figure exists for
            // this hero.
            m_fightPower.InitData(0, 0, 0, 0,0);
            InitHelpFight();
        }

        public void UpdateData(PB.InstPlayerHero hero)
        {
            // A full re-init, so the fight-power object and branch-star set are replaced, not
            // patched.
            InitData(hero);
        }

        public Dictionary<int, Equip> InitHeroEquip(List<PB.InstHeroEquip> instHeroEquip)
        {
            // The hero keeps the dictionary built by EquipManager and returns the same instance.
            m_equips = EquipManager.Instance.GenerateHeroEquips(instHeroEquip);
            return m_equips;
        }

        public Dictionary<int, Equip> UpdateHeroEquip(List<PB.InstHeroEquip> instHeroEquip)
        {
            // Unlike InitHeroEquip, this does not reassign m_equips; the returned dictionary comes
            // straight from EquipManager.
            return EquipManager.Instance.UpdateHeroEquips(instHeroEquip);
        }

        public void SetHeroEquip(Dictionary<int, Equip> equips)
        {
            m_equips = equips;
        }

        public Dictionary<int, Skill> InitHeroSkill(List<PB.InstHeroSkill> instHeroSkill)
        {
            // SkillManager receives this hero's id together with the list to build the skill
            // dictionary.
            m_skills = SkillManager.Instance.GenerateHeroSkills(Id, instHeroSkill);
            return m_skills;
        }

        public Dictionary<int, Skill> UpdateHeroSkill(List<PB.InstHeroSkill> instHeroSkill)
        {
            // The manager processes the list first, then the change event is raised with this
            // hero's m_skills, which this method does not reassign.
            SkillManager.Instance.UpdateHeroSkills(instHeroSkill);
            SkillManager.Instance.SkillChangeEvent(Id, m_skills);
            return m_skills;
        }

        public Dictionary<int, int> InitHeroSkillPos(List<PB.InstHeroSkillPos> instHeroSkillPos)
        {
            // A new dictionary is created, so earlier references to SkillPos no longer reflect
            // later updates.
            m_skillPos = new Dictionary<int, int>();

            foreach (var pos in instHeroSkillPos)
            {
                // The list may hold slots for several heroes; only entries whose heroId matches
                // this hero are kept.
                if (pos.heroId == Id)
                {
                    // Dictionary.Add throws ArgumentException if the list repeats a slot index for
                    // this hero.
                    m_skillPos.Add(pos.index, pos.skillId);
                }
            }
            return m_skillPos;
        }

        public Dictionary<int, int> UpdateHeroSkillPos(List<PB.InstHeroSkillPos> instHeroSkillPos)
        {
            // Rebuilds the slots before raising the event, so listeners receive the new
            // dictionary.
            InitHeroSkillPos(instHeroSkillPos);
            SkillManager.Instance.SkillPosChangeEvent(Id, m_skillPos);
            return m_skillPos;
        }

        public Dictionary<int, ChongXue> InitHeroChongXue(List<PB.InstXueInfo> instXueInfos)
        {
            // ChongXueManager builds the xue dictionary from this hero's id and the server list.
            m_xues = ChongXueManager.Instance.GenerateHeroXues(Id, instXueInfos);
            return m_xues;
        }

        public void InitHeroDefaultXinJue()
        {
            // Scans every row of the xinjue table and turns each row whose heroId equals this hero
            // into a XinJue.
            foreach (var v in DictDataManager.Instance.dictXinjue.Dict.Values)
            {
                if (v.heroId != Id)
                    continue;
                XinJue xinJue = new XinJue();
                xinJue.InitData(v);
                // AddHeroXinJue replaces an entry with the same id, so calling this twice does not
                // create duplicates.
                AddHeroXinJue(xinJue);
            }
        }

        public void ResetHeroDefaultXinJue()
        {
            // Clearing and rebuilding drops any server state applied earlier through
            // InitHeroXinjue.
            if (m_xinJues != null)
                m_xinJues.Clear();
            InitHeroDefaultXinJue();
        }

        /// <summary>
        /// 初始化通玄信息
        /// </summary>
        /// <param name="instTongXuanInfos"></param>
        /// <returns></returns>
        public Dictionary<int, TongXuan> InitHeroTongXuan(List<PB.InstTongXuanInfo> instTongXuanInfos)
        {
            // TongXuanManager builds the tongxuan dictionary from this hero's id and the server
            // list.
            m_tongXuans = TongXuanManager.Instance.GenerateHeroTongXuans(Id, instTongXuanInfos);
            return m_tongXuans;
        }

        public void AddHeroXinJue(XinJue xinJue)
        {
            if (m_xinJues == null)
            {
                m_xinJues = new Dictionary<int, XinJue>();
            }

            // Acts as an upsert: an existing id is overwritten and a new id is added.
            if (m_xinJues.ContainsKey(xinJue.Id))
            {
                m_xinJues[xinJue.Id] = xinJue;
            }
            else
            {
                m_xinJues.Add(xinJue.Id, xinJue);
            }
        }

        public void InitHeroXinjue(PB.XinJueInfo xinJue)
        {
            // Ids not already in the dictionary are ignored. The dictionary itself is created only
            // by AddHeroXinJue, so defaults must be loaded before this runs.
            if (m_xinJues.ContainsKey(xinJue.xueJueId))
            {
                m_xinJues[xinJue.xueJueId].InitData(xinJue);
            }
        }

        public Dictionary<int, ChongXue> InitDefaultChongXue()
        {
            // Replaces any existing xues with the manager's default set for this hero.
            m_xues = ChongXueManager.Instance.GenerateDefaultXues(Id);
            return m_xues;
        }

        public Dictionary<int, ChongXue> UpdateHeroChongXue()
        {
            // Returns the manager's result without assigning it to m_xues.
            return ChongXueManager.Instance.UpdateHeroXues();
        }

        public HeroFightPower UpdateFightPower(PB.HeroFightPowerValue fightPower)
        {
            // Updates the existing object in place, so an InitData overload must have run first to
            // create it.
            m_fightPower.UpdateData(fightPower);
            return m_fightPower;
        }

        public void InitHelpFight()
        {
            // Copies Id, so it must run after m_typeId is set.
            m_helpFight.HeroId = Id;
        }

        public void UpdateHelpFight(PB.InstHeroHelpFightInfo instHero)
        {
            // Passes the server help-fight info straight to the HelpFight object.
            m_helpFight.Init(instHero);
        }

        public static DictHeroModelscale.Model GetHeroModelScale(int heroid,HeroModelUseType useType)
        {
            DictHeroModelscale.Model model = null;
            // Linear scan of the model-scale table. The first row matching both hero id and use
            // type wins, and the result is null when no row matches.
            foreach(var v in DictDataManager.Instance.dictHeroModelscale.Dict.Values)
            {
                if (v.heroid == heroid && v.useType == (int)useType)
                {
                    model = v;
                    break;
                }
            }
            return model;
        }

        public static DictHero.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictHero.GetModel(id);
        }

        public static DictHeroSummon.Model GetSummonModel(int id)
        {
            return DictDataManager.Instance.dictHeroSummon.GetModel(id);
        }

        public static DictHeroLevel.Model GetLevelUpModel(int aptitude,int toLevel)
        {
            return DictDataManager.Instance.dictHeroLevel.GetModel(aptitude, toLevel);
        }

        public static int GetMaxLevel(int aptitude)
        {
            return DictDataManager.Instance.dictHeroLevel.GetMaxLevel(aptitude);
        }

        public static DictHeroQuality.Model GetQualityModel(int quality)
        {
            return DictDataManager.Instance.dictHeroQuality.GetModel(quality);
        }

        public static int GetMaxQuality(int aptitude)
        {
            // The maximum quality is taken as the number of rows in the quality table; for
            // example, 10 rows gives 10, which IsQualityMax compares against m_quality.
            return DictDataManager.Instance.dictHeroQuality.Dict.Count;
        }

        public static string GetQualityName(int quality)
        {
            var model = GetQualityModel(quality);
            // Returns an empty string when the quality has no table row.
            if (model != null)
                return model.qualityName;
            return string.Empty;
        }

        public static List<DictHeroQualityGoods.Model> GetQualityGoodsModel(int aptitude,int toQuality,int careerId)
        {
            return DictDataManager.Instance.dictHeroQualityGoods.GetModel(aptitude, toQuality, careerId);
        }

        public static Dictionary<int, Goods> GetQualityNeedGoods(int aptitude, int toQuality, int careerId)
        {
            // The result is keyed by each row's equipLocation, and each Goods holds that row's
            // goods id and count. Two rows with the same location make Add throw
            // ArgumentException.
            Dictionary<int, Goods> pairs = new Dictionary<int, Goods>();
            var list =  GetQualityGoodsModel(aptitude, toQuality, careerId);

            foreach (var v in list)
            {
                Goods goods = new Goods();
                goods.InitData(v.goodsId, v.goodsNum);
                pairs.Add(v.equipLocation, goods);
            }

            return pairs;
        }

        public static DictHeroStar.Model GetStarModel(int aptitude,int star)
        {
            return DictDataManager.Instance.dictHeroStar.GetModel(aptitude, star);
        }

        public static int GetMaxStar(int aptitude)
        {
            return DictDataManager.Instance.dictHeroStar.GetMaxStar(aptitude);
        }

        public static DictHeroStarProp.Model GetStarPropModel(int star)
        {
            return DictDataManager.Instance.dictHeroStarProp.GetModel(star);
        }

        public static List<DictHeroRelation.Model> GetRelationModelList(int heroId)
        {
            return DictDataManager.Instance.dictHeroRelation.GetList(heroId);
        }

        public static List<DictPartUnitRelation.Model> GetEquipRelationModelList(int heroId)
        {
            return DictDataManager.Instance.dictPartUnitRelation.GetList(heroId);
        }
        

        /// <summary>
        /// 获取刚好升到目标星级可以领悟的被动技能
        /// </summary>
        /// <param name="toStar"></param>
        /// <returns></returns>
        public static List<DictHeroSkill.Model> GetPassiveSkillsForHeroStarUp(int heroId,int toStar)
        {
            List<DictHeroSkill.Model> list = new List<DictHeroSkill.Model>();
            // Keeps passive skills whose heroStarLimit equals toStar exactly, so skills unlocked
            // at lower stars are left out. Example: toStar 4 keeps only rows with limit 4.
            var skills = SkillManager.Instance.GetSkillIdsByKind(heroId,SkillKindEnum.PassiveSkill);
            for (int i=0;i<skills.Count;++i)
            {
                if(skills[i].heroStarLimit == toStar)
                {
                    list.Add(skills[i]);
                }
            }
            return list;
        }

        public static List<DictChongXue.Model> GetXuesForHeroQualityUp(int heroId, int toQuality)
        {
            List<DictChongXue.Model> list = new List<DictChongXue.Model>();
            // Scans every xue row and selects rows by heroQualityLimit alone, keeping those equal
            // to toQuality.
            var dict = DictDataManager.Instance.dictChongXue.Dict;
            foreach (var v in dict.Values)
            {

                if (v.heroQualityLimit == toQuality)
                {
                    list.Add(v);
                }
            }
            return list;
        }


        public static DictHeroBranchStar.Model GetHeroBranchStarModel(int branchStarId)
        {
            return DictDataManager.Instance.dictHeroBranchStar.GetModel(branchStarId);
        }

        public static List<DictHeroBranchStarProp.Model> GetHeroBranchStarPropList(int branchStarId)
        {
            return DictDataManager.Instance.dictHeroBranchStarProp.GetList(branchStarId);
        }
     

        public bool IsLevelMax()
        {
            // Max is read from the level table for this hero's aptitude.
            return m_level >= GetMaxLevel();
        }

        public int GetMaxLevel()
        {
            return Hero.GetMaxLevel(Model.aptitude);
        }

        public DictHeroLevel.Model GetLevelUpModel(int toLevel)
        {
            return Hero.GetLevelUpModel(Model.aptitude, toLevel);
        }


        public int GetLevelUpNeedExp(int toLevel)
        {
            // Returns 0 when the level table has no row for toLevel, so 0 can also mean the row is
            // missing.
            var model = GetLevelUpModel(toLevel);
            if (model != null)
                return model.needLevelExp;
            return 0;
        }

        public int GetLevelUpPlayerLevelLimit(int toLevel)
        {
            var model = GetLevelUpModel(toLevel);
            if (model != null)
                return model.playerLvlLimit;
            return 0;
        }

        public bool IsQualityMax()
        {
            // True once quality reaches or passes the quality-table row count.
            return m_quality >= GetMaxQuality();
        }

        public int GetMaxQuality()
        {
            return Hero.GetMaxQuality(Model.aptitude);
        }

        public string GetQulityName()
        {
            return Hero.GetQualityName(m_quality);
        }

        public DictHeroQuality.Model GetQualityUpModel(int toQuality)
        {
            return Hero.GetQualityModel(toQuality);
        }

        public int GetQualityUpCostGold(int toQuality)
        {
            var model = GetQualityUpModel(toQuality);
            if (model != null)
                return model.qualityUpGold;
            return 0;
        }

        public int GetQualityUpHeroLevelLimit(int toQuality)
        {
            var model = GetQualityUpModel(toQuality);
            if (model != null)
                return model.qualityUpLvlLimit;
            return 0;
        }

        public List<DictHeroQualityGoods.Model> GetQualityGoodsModel(int toQuality)
        {
            return GetQualityGoodsModel(Model.aptitude, toQuality, Model.careerId);
        }

        public Dictionary<int,Goods> GetQualityNeedGoods(int toQuality)
        {
            return GetQualityNeedGoods(Model.aptitude, toQuality, Model.careerId);
        }

        /// <summary>
        /// Checks run in this order, each reading the row for Quality + 1: already at max, hero
        /// level requirement, gold, then each required goods. Example: at quality 3 with level 30
        /// and a level requirement of 40 in row 4, the method returns false before checking gold.
        /// </summary>
        public bool IsCanQualityUp()
        {
            
            if(IsQualityMax())
            {
                return false;
            }

            int needHeroLevel = GetQualityUpHeroLevelLimit(Quality+1);
            if (Level < needHeroLevel)
                return false;

            int needGold = GetQualityUpCostGold(Quality+1);
            
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) < needGold)
                return false;

            var dictGoods = GetQualityNeedGoods(Quality + 1);

            // Every required goods must be held in at least the listed count; one shortfall is
            // enough to return false.
            foreach (var v in dictGoods.Values)
            {
                if (GoodsManager.Instance.GetGoodsNum(v.Id) < v.Num)
                    return false;
            }

            return true;
        }


        public bool IsStarMax()
        {
            // Star max comes from the star table for this hero's aptitude.
            return m_star >= GetMaxStar();

        }

        public int GetMaxStar()
        {
            return Hero.GetMaxStar(Model.aptitude);
        }

        public DictHeroStar.Model GetStarUpModel(int toStar)
        {
            return Hero.GetStarModel(Model.aptitude, toStar);
        }

        public int GetStarUpNeedLevel(int toStar)
        {
            var model = GetStarUpModel(toStar);
            if (model != null)
                return model.levelLimit;
            return 0;
        }

        public int GetStarUpNeedStone(int toStar)
        {
            var model = GetStarUpModel(toStar);
            if (model != null)
                return model.starUpGoodsNum;
            return 0;
        }

        /// <summary>
        /// Reads replaceGoodsLimitNum for the target star; IsCanStarUp does not consult this value.
        /// </summary>
        public int GetStarUpMaxReplaceStone(int toStar)
        {
            var model = GetStarUpModel(toStar);
            if (model != null)
                return model.replaceGoodsLimitNum;
            return 0;
        }

        public int GetStarUpNeedGold(int toStar)
        {
            var model = GetStarUpModel(toStar);
            if (model != null)
                return model.starUpGoldNum;
            return 0;
        }

        public bool IsCanLevelUp()
        {
            // The hero must first pass UICommon.IsHeroBattle with the JunJie use type.
            if (!CysaVel.UI.UICommon.IsHeroBattle(Id, (int)HeroModelUseType.JunJie))
                return false;

            // Level must be below both the table max and the player's level. Example: hero level
            // 50 with player level 50 returns false.
            if (IsLevelMax() || Level >= UserManager.Instance.CurPlayerLevel)
                return false;

            // The hero level-up module must be unlocked.
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_UP))
            {
                return false;
            }

            bool isCantLevelUp = true;
            // The loop looks for at least one goods in the player's inventory with a positive
            // count and use type HERO_LEVEL_UP; it does not stop at the first match, but the
            // result is the same.
            foreach (var v in UserManager.Instance.CurPlayer.GoodsDict)
            {
                if (v.Value.Num > 0 && GoodsManager.Instance.GetGoodsUseType(v.Value.Id) == GOODS_USE_TYPE.HERO_LEVEL_UP)
                    isCantLevelUp = false;
            }
            if (isCantLevelUp)
                return false;
            return true;
        }

        public bool IsCanStarUp()
        {
            if (IsStarMax())
                return false;
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_STAR))
                return false;
            // Level requirement, stone count and gold are all read from the star row for Star + 1;
            // for example, a 3-star hero is checked against row 4.
            int needLevel = GetStarUpNeedLevel(Star + 1);
            if (Level < needLevel)
                return false;

            int needStone = GetStarUpNeedStone(Star + 1);
            // The stones counted are the hero's summon goods (SummonGoodsId), compared with
            // starUpGoodsNum.
            if (GoodsManager.Instance.GetGoodsNum(SummonGoodsId) < needStone)
                return false;

            int needGold = GetStarUpNeedGold(Star + 1);
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) < needGold)
                return false;
            return true;
        }

        public DictHeroStarProp.Model GetStarPropModel()
        {
            // Star bonus row for the hero's current star.
            return Hero.GetStarPropModel(m_star);
        }


        public List<DictHeroBranchStar.Model> GetBranchStarIds(int fromStarLv, int endStarLv)
        {
            List<DictHeroBranchStar.Model> branchs = new List<DictHeroBranchStar.Model>();
            // Scans every row of the branch-star table and keeps rows whose needStarLv lies in the
            // inclusive range fromStarLv..endStarLv.
            foreach (var v in DictDataManager.Instance.dictHeroBranchStar.Dict.Values)
            {
                if (v.needStarLv >= fromStarLv && v.needStarLv <= endStarLv)
                {
                    branchs.Add(v);
                }
            }
            // The result is sorted by id with UITools.SortFromSmallToBig.
            branchs.Sort((s1, s2) => { return UITools.SortFromSmallToBig(s1.id, s2.id); });
            return branchs;
        }

        public bool IsBranchStarUnlock(int branchStarId)
        {
            // An id with no table row counts as locked.
            var model = Hero.GetHeroBranchStarModel(branchStarId);
            if (model == null)
                return false;

            // Unlocking only needs the current star to reach needStarLv; whether the branch is
            // also active is a separate check in IsBranchStarActive.
            return model.needStarLv <= Star;
        }

        public bool IsBranchStarActive(int branchStarId)
        {
            if (m_branchStarIds == null)
                return false;
            return m_branchStarIds.Contains(branchStarId);
        }

        public List<Attribute> GetBranchStarAtr(int branchid)
        {
            List<Attribute> attrs = new List<Attribute>();

            var starPropList = GetHeroBranchStarPropList(branchid);

            if (starPropList != null)
            {
                foreach (var v in starPropList)
                {
                    // Each prop row becomes an Attribute whose value kind comes from the row's
                    // valueType.
                    AttributeValueEnum atrValue = Attribute.GetAttributeValueEnum(v.valueType);
                    Attribute atr = new Attribute((AttributeEnum)v.attrType, v.attrValue, atrValue);
                    // Attack rows are filtered by this hero's attack type: a magic hero keeps
                    // MagicAttack rows and drops PhysicsAttack rows, the reverse for others. All
                    // other attributes are always kept.
                    if (v.attrType == (int)AttributeEnum.PhysicsAttack || v.attrType == (int)AttributeEnum.MagicAttack)
                    {
                        if (v.attrType == (int)AttackAttribute)
                            attrs.Add(atr);
                    }
                    else
                    {
                        attrs.Add(atr);
                    }
                }
            }
            return attrs;
        }

        public bool IsSkillPosSame(Dictionary<int, int> skillPos)
        {
            // Returns false if either side is null, even when both are null.
            if (m_skillPos == null || skillPos == null)
                return false;

            if (m_skillPos.Count != skillPos.Count)
                return false;

            // With equal counts, every key must exist on both sides with the same skill id; for
            // example {1:101, 2:0} equals {2:0, 1:101}.
            foreach (var key in m_skillPos.Keys)
            {
                if (!skillPos.ContainsKey(key))
                    return false;
                if (m_skillPos[key] != skillPos[key])
                    return false;
            }
            return true;
        }


        public List<YuanFen> GetAllYuanFens()
        {
            List<YuanFen> yuanFens = new List<YuanFen>();
            // Hero relations are listed before equip relations.
            yuanFens.AddRange(GetHerosYuanFens());
            yuanFens.AddRange(GetEquipsYuanFens());
            return yuanFens;
        }

        public List<YuanFen> GetEquipsYuanFens()
        {
            List<YuanFen> yuanFens = new List<YuanFen>();
            List<DictPartUnitRelation.Model> equipRelations = GetEquipRelationModelList(Id);
            foreach (var v in equipRelations)
            {
                YuanFen yuanFen = new YuanFen();

                yuanFen.Source = YuanFen.SourceEnum.EquipRelation;

                // relationType 0 works as "any part": it starts false and becomes true once one
                // part is owned. Any other type works as "all parts": it starts true and becomes
                // false once a part is missing.
                if (v.relationType == 0)
                    yuanFen.Active = false;
                else
                    yuanFen.Active = true;

                string strDesc = string.Empty;
                for (int i = 0; i < v.partUnitIds.Count; ++i)
                {
                    // The loop does not stop early, because every part must be added to the
                    // description. Example: three parts with only the second owned gives true for
                    // type 0 and false otherwise.
                    bool isOwn = IsOwnEquip(v.partUnitIds[i]);
                    if (v.relationType == 0)
                    {
                        yuanFen.Active = yuanFen.Active ? true : isOwn;
                    }
                    else
                    {
                        yuanFen.Active = yuanFen.Active ? isOwn : false;
                    }

                    var unitModel = Equip.GetModel(v.partUnitIds[i]);
                    var unitName = unitModel.unitName;
                    int unitStar = unitModel.starType;
                    // Owned parts use the active color and the rest the inactive color; each
                    // part's required star is shown in parentheses under a fixed color tag.
                    if (isOwn)
                    {
                        strDesc += "[" + UICommon.Color_EquipActive + "]" + unitName + "[-]" + "[d99b59]" + LanguageManager.Instance.GetText_Symbol("leftParentheses") + unitStar + LanguageManager.Instance.GetText("common", "star") + LanguageManager.Instance.GetText_Symbol("rightParentheses") + "[-]";
                    }
                    else
                    {
                        strDesc += "[" + UICommon.Color_NotActive + "]" + unitName + "[-]" + "[d99b59]" + LanguageManager.Instance.GetText_Symbol("leftParentheses") + unitStar + LanguageManager.Instance.GetText("common", "star") + LanguageManager.Instance.GetText_Symbol("rightParentheses") + "[-]";
                    }

                    // The separator goes between items, never after the last one.
                    if (i < v.partUnitIds.Count - 1)
                        strDesc += LanguageManager.Instance.GetText_Symbol("shortPhrase");
                }
                // Name and description colors depend on the final Active value. relationDesc is
                // used as a format string whose first placeholder receives the built part list.
                yuanFen.Name = "[" + (yuanFen.Active ? UICommon.Color_Title_Active : UICommon.Color_Title_NotActive) + "]" + v.relationName + "[-]";
                yuanFen.SimpleName = v.relationName;
                yuanFen.Desc = "[" + (yuanFen.Active ? UICommon.Color_Active : UICommon.Color_OuterNotActive) + "]" + string.Format(v.relationDesc, strDesc) + "[-]";
                yuanFens.Add(yuanFen);
            }

            return yuanFens;
        }

        public List<YuanFen> GetHerosYuanFens()
        {
            List<YuanFen> yuanFens = new List<YuanFen>();
            List<DictHeroRelation.Model> relations = GetRelationModelList(Id);
            foreach (var v in relations)
            {
                YuanFen yuanFen = new YuanFen();

                yuanFen.Source = YuanFen.SourceEnum.HeroRelation;

                // Starts active, and any listed hero that is not owned or is below its required
                // star turns the whole relation inactive. otherHeroStars[i] is the star required
                // for otherHeroIds[i].
                yuanFen.Active = true;
                string strDesc = string.Empty;
                for (int i = 0; i < v.otherHeroIds.Count; ++i)
                {
                    bool isHeroAndStarActive = true;
                    var hero = HeroManager.Instance.GetHero(v.otherHeroIds[i]);

                    if (!hero.IsOwn)
                    {
                        isHeroAndStarActive = false;
                        yuanFen.Active = false;
                    }
                    else if (hero.Star < v.otherHeroStars[i])
                    {
                        isHeroAndStarActive = false;
                        yuanFen.Active = false;
                    }

                    // The label uses the required star, not the hero's current star, while an
                    // active entry is colored by the hero's current star.
                    string desc = GetHeroStarNameDesc(hero.Model.name, v.otherHeroStars[i]);
                    if (!isHeroAndStarActive)
                    {
                        strDesc += "[" + UICommon.Color_NotActive + "]" + desc + "[-]";
                    }
                    else
                    {
                        strDesc += "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star)) + "]" + desc + "[-]";
                    }

                    // Same separator rule as the equip relations: only between entries.
                    if (i < v.otherHeroIds.Count - 1)
                        strDesc += LanguageManager.Instance.GetText_Symbol("shortPhrase");
                }
                yuanFen.Name = "[" + (yuanFen.Active ? UICommon.Color_Title_Active : UICommon.Color_Title_NotActive) + "]" + v.name + "[-]";
                yuanFen.SimpleName = v.name;
                // relation desc is formatted with the hero list and wrapped in the active or
                // inactive outer color.
                yuanFen.Desc = "[" + (yuanFen.Active ? UICommon.Color_Active : UICommon.Color_OuterNotActive) + "]" + string.Format(v.desc, strDesc) + "[-]";
                yuanFens.Add(yuanFen);
            }

            return yuanFens;
        }

        /// <summary>
        /// Builds the same hero-then-equip list as GetAllYuanFens but ignores ownership: every
        /// entry is marked active, item names use color2 and descriptions use color1.
        /// </summary>
        public List<YuanFen> GetAllYuanFensWithColor(string color1, string color2)
        {
            List<YuanFen> yuanFens = new List<YuanFen>();
            List<DictHeroRelation.Model> relations = GetRelationModelList(Id);
            foreach (var v in relations)
            {
                YuanFen yuanFen = new YuanFen();

                yuanFen.Source = YuanFen.SourceEnum.HeroRelation;

                yuanFen.Active = true;
                string strDesc = string.Empty;
                for (int i = 0; i < v.otherHeroIds.Count; ++i)
                {
                    var hero = HeroManager.Instance.GetHero(v.otherHeroIds[i]);
                    string desc = GetHeroStarNameDesc(hero.Model.name, v.otherHeroStars[i]);
                    strDesc += "[" + color2 + "]" + desc + "[-]";

                    if (i < v.otherHeroIds.Count - 1)
                        strDesc += LanguageManager.Instance.GetText_Symbol("shortPhrase");
                }
                yuanFen.Name = "[" + (yuanFen.Active ? UICommon.Color_Title_Active : UICommon.Color_Title_NotActive) + "]" + v.name + "[-]";
                yuanFen.SimpleName = v.name;
                yuanFen.Desc = "[" + color1 + "]" + string.Format(v.desc, strDesc) + "[-]";
                yuanFens.Add(yuanFen);
            }

            List<DictPartUnitRelation.Model> equipRelations = GetEquipRelationModelList(Id);
            foreach (var v in equipRelations)
            {
                YuanFen yuanFen = new YuanFen();

                yuanFen.Source = YuanFen.SourceEnum.EquipRelation;

                yuanFen.Active = true;

                string strDesc = string.Empty;
                for (int i = 0; i < v.partUnitIds.Count; ++i)
                {
                    var unitModel = Equip.GetModel(v.partUnitIds[i]);
                    var unitName = unitModel.unitName;
                    // Equip parts are listed by name only, without the star suffix used in
                    // GetEquipsYuanFens.
                    strDesc += "[" + color2 + "]" + unitName + "[-]";

                    if (i < v.partUnitIds.Count - 1)
                        strDesc += LanguageManager.Instance.GetText_Symbol("shortPhrase");
                }
                yuanFen.Name = "[" + (yuanFen.Active ? UICommon.Color_Title_Active : UICommon.Color_Title_NotActive) + "]" + v.relationName + "[-]";
                yuanFen.SimpleName = v.relationName;
                yuanFen.Desc = "[" + color1 + "]" + string.Format(v.relationDesc, strDesc) + "[-]";
                yuanFens.Add(yuanFen);
            }

            return yuanFens;
        }

        public string GetHeroStarNameDesc(string heroName, int star)
        {
            // The star is first mapped to a stage, and the stage text is appended after the hero
            // name with a middle dot.
            int starStage = UICommon.GetHeroStarStage(star);
            return heroName + "·" + UICommon.GetHeroStarStageDesc(starStage);
        }

        public bool IsHerosYuanFenActive(DictHeroRelation.Model model)
        {
            if (model == null)
                return false;

            bool isActive = true;
            for (int i = 0; i < model.otherHeroIds.Count; ++i)
            {
                // Ownership is checked before GetHero is used for the star comparison, and the
                // loop stops at the first failing hero. An empty hero list gives true.
                if (!HeroManager.Instance.IsOwnHero(model.otherHeroIds[i]))
                {
                    isActive = false;
                    break;
                }
                var hero = HeroManager.Instance.GetHero(model.otherHeroIds[i]);
                if (hero.Star < model.otherHeroStars[i])
                {
                    isActive = false;
                    break;
                }
            }

            return isActive;
        }

        public bool IsEquipYuanFenActive(DictPartUnitRelation.Model model)
        {
            if (model == null)
                return false;

            // Follows the same any/all rule as GetEquipsYuanFens, but stops as soon as the result
            // can no longer change. With no parts, type 0 gives false and other types give true.
            bool isActive = false;
            if (model.relationType == 0)
            {
                isActive = false;
            }
            else
            {
                isActive = true;
            }

            for (int i = 0; i < model.partUnitIds.Count; ++i)
            {
                bool isOwn = IsOwnEquip(model.partUnitIds[i]);
                if (model.relationType == 0)
                {
                    isActive = isActive ? true : isOwn;
                    if (isActive)
                        break;
                }
                else
                {
                    isActive = isActive ? isOwn : false;
                    if (!isActive)
                        break;
                }
            }

            return isActive;
        }

        public List<Attribute> GetYuanFenAttributeList()
        {
            List<Attribute> attributes = new List<Attribute>();
            List<DictHeroRelation.Model> relations = GetRelationModelList(Id);
            foreach (var v in relations)
            {
                // Each active hero relation adds one attribute; valType "p" means percent, and any
                // other value means absolute.
                if (IsHerosYuanFenActive(v))
                {
                    var atType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)(v.attrId));
                    Attribute attribute = new Attribute(atType, v.valNum, v.valType == "p" ? AttributeValueEnum.Percent : AttributeValueEnum.Absolute);
                    attributes.Add(attribute);
                }

            }

            List<DictPartUnitRelation.Model> equipRelations = GetEquipRelationModelList(Id);
            foreach (var v in equipRelations)
            {
                // Equip relations with a non-positive valNum are skipped, and the active ones
                // always add a percent attribute.
                if (v.valNum <= 0)
                    continue;
                if (IsEquipYuanFenActive(v))
                {
                    var atType = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)v.attrId);
                    Attribute attribute = new Attribute(atType, (float)v.valNum, AttributeValueEnum.Percent);
                    attributes.Add(attribute);
                }
            }

            return attributes;
        }

        public bool IsOwnEquip(int equipId)
        {
            // "Owned" here means the hero's equip in that part slot has a StarId at least equal to
            // the part's starType. Example: required 3 and slot star 4 gives true.
            var equipModel = Equip.GetModel(equipId);
            int starNeedStar = equipModel.starType;
            Equip heroEquip = Equips[equipModel.partId];
            if (heroEquip.StarId >= starNeedStar)
                return true;
            return false;
        }

        public Attribute GetHeroAttribute(AttributeEnum type)
        {
            // Computed on first use only; later changes need UpdateHeroAttribute.
            if (m_attribute_dict == null)
                UpdateHeroAttribute();

            if (m_attribute_dict.ContainsKey(type))
                return m_attribute_dict[type];
            // A missing type returns a new default Attribute, which is not stored in the cache.
            return new Attribute(type);
        }

        public void UpdateHeroAttribute()
        {
            m_attribute_dict = AttributeCalculateTools.CalculateHeroAttribute(this);
        }

        public Attribute GetSumAttribute(AttributeEnum type)
        {
            // Computed on first use only; UpdateSumAttribute refreshes it.
            if (m_sum_attribute_dict == null)
                UpdateSumAttribute();
            if (m_sum_attribute_dict.ContainsKey(type))
                return m_sum_attribute_dict[type];
            return new Attribute(type);
        }

        /// <summary>
        /// Recomputes the sum and, unless notifyEvent is false, tells HeroManager that this hero's
        /// attributes changed.
        /// </summary>
        public void UpdateSumAttribute(bool notifyEvent = true)
        {
            m_sum_attribute_dict = AttributeCalculateTools.CalculateHeroSumAttribute(this);
            if (notifyEvent)
                HeroManager.Instance.HeroAtrChangeEvent(this.Id);
        }

        /// <summary>
        /// Recomputes own attributes, then the sum, then fight power, in that order and without
        /// raising the change event. The calculated fight power replaces the server value held in
        /// m_fightPower.
        /// </summary>
        public void UpdateSumAttributeTmp()
        {
            UpdateHeroAttribute();
            m_sum_attribute_dict = AttributeCalculateTools.CalculateHeroSumAttribute(this);
            m_fightPower = AttributeCalculateTools.CalculateHeroFightPower(this);
        }

        public bool IsAttributeValid(AttributeEnum type)
        {
            // attackType 1 rules out PhysicsAttack and 0 rules out MagicAttack; every other
            // attribute is always valid.
            if (type == AttributeEnum.PhysicsAttack && Model.attackType == 1)
            {
                return false;
            }
            if (type == AttributeEnum.MagicAttack && Model.attackType == 0)
            {
                return false;
            }

            return true;
        }

        public Dictionary<AttributeEnum, Attribute> GetBranchStarAttrs(int branchStarId)
        {
            // Not cached: AttributeCalculateTools builds the dictionary on each call.
            return AttributeCalculateTools.GetBranchStarAttrs(branchStarId);
        }

        public Attribute GetBranchStarAttr(int branchStarId, AttributeEnum attribute)
        {
            var attrs = GetBranchStarAttrs(branchStarId);
            if (attrs.ContainsKey(attribute))
                return attrs[attribute];
            // An attribute missing from the branch star's set comes back as a default Attribute.
            return new Attribute(attribute);
        }

        /// <summary>
        /// 获取亲密度属性加成
        /// </summary>
        /// <returns></returns>
        public Dictionary<AttributeEnum, Attribute> GetHeroGatherAttribute()
        {
            // Computed once; after closeness changes, RefreshHeroGatherAttribute must be called or
            // the old bonus is returned.
            if (gatherAttribute == null)
                RefreshHeroGatherAttribute();
            return gatherAttribute;
        }


        /// <summary>
        /// 亲密度发生变动同步刷新属性
        /// </summary>
        /// <returns></returns>
        public Dictionary<AttributeEnum, Attribute> RefreshHeroGatherAttribute()
        {
            // Replaces the cache with a fresh calculation from this hero's current state.
            gatherAttribute = AttributeCalculateTools.CalculateHeroGatherAttribute(this);

            return gatherAttribute;
        }


        /// <summary>
        /// 获取最大亲密度等级
        /// </summary>
        /// <returns></returns>
        public int GetMaxClosenessLevel()
        {
            // Read from the gather-level table without any hero parameter, so every hero gets the
            // same max.
            return DictDataManager.Instance.dictHeroGatherLevel.GetMaxLevel();
        }

		// tip red

        public TipRedState GetTipRedState()
        {
            //没有该武将
            if (!IsOwn)
            {
                // An unowned hero reports only its summon state.
                return GetTipRedSummonState();
            }

            //升级
            if (GetTipRedLevelUpState() == TipRedState.Show)
                return TipRedState.Show;
            //升星
            if (GetTipRedStarUpState() == TipRedState.Show)
                return TipRedState.Show;
            //升阶
            if (GetTipRedQualityUpState() == TipRedState.Show)
                return TipRedState.Show;

            //装备升级升星
            foreach (var v in Equips.Values)
            {
                // An owned hero shows the tip if any of level-up, star-up or quality-up shows
                // (checked in that order), or if any equip shows a star-up or level-up tip.
                if (v.GetTipRedStarUpState() == TipRedState.Show || v.GetTipRedLevelUpState() == TipRedState.Show)
                {
                    return TipRedState.Show;
                }
            }


            // Hidden only when none of the hero or equip checks show.
            return TipRedState.Hide;
        }

        public TipRedState GetTipRedLevelUpState()
        {
            // Any Unkown state triggers a full recompute of all four states. Results then stay as
            // they are until UpdateTipRedState runs again, even if gold or goods change.
            if (m_tipRed_levelUp == TipRedState.Unkown)
                UpdateTipRedState();
            return m_tipRed_levelUp;
        }

        public TipRedState GetTipRedStarUpState()
        {
            if (m_tipRed_starUp == TipRedState.Unkown)
                UpdateTipRedState();
            return m_tipRed_starUp;
        }

        public TipRedState GetTipRedQualityUpState()
        {
            if (m_tipRed_qualityUp == TipRedState.Unkown)
                UpdateTipRedState();
            return m_tipRed_qualityUp;
        }

        public TipRedState GetTipRedSummonState()
        {
            if (m_tipRed_summon == TipRedState.Unkown)
                UpdateTipRedState();
            return m_tipRed_summon;
        }

        public void UpdateTipRedState()
        {
            // All four states are reset to Hide first, so the unowned path leaves the upgrade
            // states at Hide and not Unkown, and an owned hero's summon state stays Hide.
            m_tipRed_summon = TipRedState.Hide;
            m_tipRed_levelUp = TipRedState.Hide;
            m_tipRed_starUp = TipRedState.Hide;
            m_tipRed_qualityUp = TipRedState.Hide;

            if (!IsOwn)// 没有武将
            {
                // HeroManager decides whether an unowned hero can be summoned; the method returns
                // right after, skipping the upgrade and equip checks.
                if (HeroManager.Instance.IsCanSummonHero(Id))
                {
                    m_tipRed_summon = TipRedState.Show;
                }
                else
                {
                    m_tipRed_summon = TipRedState.Hide;
                }
                return;
            }

            // Star-up, level-up and quality-up are each evaluated with the IsCan checks against
            // current player resources.
            if (IsCanStarUp())
            {
                m_tipRed_starUp = TipRedState.Show;
            }
            else
            {
                m_tipRed_starUp = TipRedState.Hide;
            }

            if (IsCanLevelUp())
            {
                m_tipRed_levelUp = TipRedState.Show;
            }
            else
            {
                m_tipRed_levelUp = TipRedState.Hide;
            }

            if (IsCanQualityUp())
            {
                m_tipRed_qualityUp = TipRedState.Show;
            }
            else
            {
                m_tipRed_qualityUp = TipRedState.Hide;
            }

            //装备
            foreach (var v in Equips.Values)
            {
                // Each equip refreshes its own star-up and level-up states, which GetTipRedState
                // later reads.
                v.UpdateTipRedStarUpState();
                v.UpdateTipRedLevelUpState();
            }
        }
    }
}
