/*
 * Keeps the current player's ride state from an InstRideInfo message (level, quality, selected
 * costume, owned costumes, skills and skill points) and answers display and upgrade questions by
 * reading static table rows. InitData(InstRideInfo) rebuilds the skill and costume dictionaries
 * and recomputes skill point totals. UpdateData then recalculates cached attributes and raises
 * RideManager's skill-change event. The resource id, scale and height prefer the owned selected
 * costume, then the costume table row for the selected id, then the row for the current quality.
 * Attributes and red-dot tip states are cached and only recomputed on UpdateAttribute,
 * UpdateTipRedState, or their first read.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class Ride
    {
        /// <summary>
        /// Level and quality also act as keys into the ride level and ride quality tables, so
        /// upgrade checks look up the row for Level + 1 or Quality + 1.
        /// </summary>
        private int m_level;
        private int m_quality;

        private bool m_useRide;

        /// <summary>
        /// Id of the selected costume; GetRideCustume treats 0 or a negative value as no selection
        /// and returns null.
        /// </summary>
        private int m_custumeId;
        private bool m_useCustumeShow;

        /// <summary>
        /// Owned costumes keyed by costume id. It is only filled by InitData(InstRideInfo) or
        /// UpdateCustumes; the level/quality InitData overloads leave it untouched, so it must be
        /// filled before any costume lookup reads it.
        /// </summary>
        private Dictionary<int, RideCustume> m_custumes;

        /// <summary>
        /// One RideSkill per skill id listed in the quality table, rebuilt by
        /// InitData(InstRideInfo) and ResetSkills.
        /// </summary>
        private Dictionary<int, RideSkill> m_rideSkills;
        private int m_sumSkillPoint;
        private int m_useSkillPoint;
        /// <summary>
        /// Remaining points as sent by the server; it is stored as given and not derived from the
        /// earned and spent totals.
        /// </summary>
        private int m_curSkillPoint;

        /// <summary>
        /// Filled lazily by GetAttribute on first read, then only refreshed by UpdateAttribute.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_attrs;

        /// <summary>
        /// Both start as Unkown so the first Get...State call computes them.
        /// </summary>
        private TipRedState m_tipRed_levelUp = TipRedState.Unkown;
        private TipRedState m_tipRed_qualityUp = TipRedState.Unkown;

        public Ride()
        {
        }

        public int Level
        {
            get { return m_level; }
        }

        public int Quality
        {
            get { return m_quality; }
        }

        public int LevelUpGoodsId
        {
            get { return Model.levelUpGoodsId; }
        }

        public int QualityUpGoodsId
        {
            get { return Model.qualityUpGoodsId; }
        }

        /// <summary>
        /// Always row 1 of the ride table, so the upgrade goods ids and the reset cost are shared
        /// by every Ride instance.
        /// </summary>
        public DictRide.Model Model
        {
            get { return GetModel(); }
        }

        /// <summary>
        /// The owned selected costume wins. Otherwise SelfResId resolves the id from the tables
        /// alone.
        /// </summary>
        public int ResId
        {
            get
            {
                var rideCustume = CurRideCustume;
                if (rideCustume != null)
                {
                    return rideCustume.ResId;
                }
                return SelfResId;
            }
        }

        /// <summary>
        /// Ignores ownership: with CustumeId 7 it returns row 7's res from the costume table, or 0
        /// if that row is missing, and never falls back to the quality row. Only CustumeId 0 reads
        /// the quality row.
        /// </summary>
        public int SelfResId
        {
            get
            {
                if (CustumeId != 0)
                {
                    var model = RideCustume.GetModel(CustumeId);
                    if (model != null)
                    {
                        return model.res;
                    }
                    return 0;
                }

                var qualityModel = GetQualityModel(Quality);
                if (qualityModel != null)
                {
                    return qualityModel.res;
                }
                return 0;
            }
        }

        /// <summary>
        /// Unlike ResId, an unowned selected costume id falls straight to the quality name.
        /// </summary>
        public string Name
        {
            get
            {
                var rideCustume = CurRideCustume;
                if (rideCustume != null)
                {
                    return rideCustume.Name;
                }
                return SelfName;
            }
        }


        public string SelfName
        {
            get
            {
				var qualityModel = GetQualityModel(Quality);
				if (qualityModel != null)
				{
					return qualityModel.name;
				}
			    return string.Empty;
            }
        }

        public bool IsUseRide
        {
            get { return m_useRide; }
        }

        /// <summary>
        /// Reports the server-sent remaining count, not the earned total minus the spent total.
        /// </summary>
        public int LeftSkillPoint
        {
            get { return m_curSkillPoint; }
        }

        public int UseSkillPont
        {
            get { return m_useSkillPoint; }
        }

        public bool IsUseCustumeShow
        {
            get { return m_useCustumeShow; }
        }

        public Dictionary<int, RideCustume> RideCustumes
        {
            get { return m_custumes; }
        }

		/// <summary>
		/// The costume's speed percent replaces the quality's percent instead of adding to it.
		/// </summary>
		public float Speed
		{
			get
			{
				if (CurRideCustume != null)
				{
					return (float)CurRideCustume.GetAddSpeedPercent();
				}
			    return (float)GetRideSpeedAddPercent(Quality);
			}
		}


		public int FightPower
		{
			get { return (int)AttributeCalculateTools.GetRideFightAlongPower(this); }
		}

		public int CustumeId
		{
			get
			{
				return m_custumeId;
			}
		}
        
        public RideCustume CurRideCustume
        {
			get { return GetRideCustume(CustumeId); }
        }

        /// <summary>
        /// Lookup order: owned selected costume, then the costume table row for CustumeId, then the
        /// quality row, and finally 1 so an unconfigured ride renders at normal size.
        /// </summary>
        public float ResScale
        {
            get
            {
                var rideCustume = CurRideCustume;
                if (rideCustume != null)
                {
                    return (float)rideCustume.Model.resScale;
                }

                if (CustumeId != 0)
                {
                    var model = RideCustume.GetModel(CustumeId);
                    if (model != null)
                    {
                        return (float)model.resScale;
                    }
                }

                var qualityModel = GetQualityModel(Quality);
                if (qualityModel != null)
                {
                    return (float)qualityModel.resScale;
                }
                return 1;
            }
        }

        /// <summary>
        /// Same lookup order as ResScale, except the final fallback is 0.
        /// </summary>
        public float ResHeight
        {
            get
            {
                var rideCustume = CurRideCustume;
                if (rideCustume != null)
                {
                    return (float)rideCustume.Model.resHeight;
                }

                if (CustumeId != 0)
                {
                    var model = RideCustume.GetModel(CustumeId);
                    if (model != null)
                    {
                        return (float)model.resHeight;
                    }
                }

                var qualityModel = GetQualityModel(Quality);
                if (qualityModel != null)
                {
                    return (float)qualityModel.resHeight;
                }
                return 0;
            }
        }


        public static DictRide.Model GetModel()
        {
            return DictDataManager.Instance.dictRide.GetModel(1);
        }
        

        public static DictRideLevel.Model GetLevelModel(int level)
        {
            int key = level;
            return DictDataManager.Instance.dictRideLevel.GetModel(key);
        }
        
        public static int GetMaxLevel()
        {
            return DictDataManager.Instance.dictRideLevel.GetMaxLevel();
        }

        public static DictRideQuality.Model GetQualityModel(int quality)
        {
            int key = quality;
            return DictDataManager.Instance.dictRideQuality.GetModel(key);
        }
        
        public static int GetMaxQuality()
        {
            return DictDataManager.Instance.dictRideQuality.GetMaxQuality();
        }

		/// <summary>
		/// Returns 0 when the quality has no table row.
		/// </summary>
		public static double GetRideSpeedAddPercent(int quality)
		{
			var qualityModel = GetQualityModel(quality);
			if (qualityModel != null)
			{
				return qualityModel.speedAddPercent;
			}
			return 0;
		}



        public bool IsUnlock()
        {
            return ModuleManager.Instance.IsUnlock(DictModuleEnum.RIDE);
        }

		/// <summary>
		/// Returns null for ids &lt;= 0 and for ids the player does not own.
		/// </summary>
		public RideCustume GetRideCustume(int custumeId)
		{
			if (custumeId <= 0)
                return null;
			if (m_custumes.ContainsKey(custumeId))
			{
				return m_custumes[custumeId];
			}
			return null;
		}

		/// <summary>
		/// Compares only against the selected id; it does not check ownership or expiry.
		/// </summary>
		public bool IsRideCustumeActive(int custumeId)
		{
			return custumeId == m_custumeId;
		}

		/// <summary>
		/// True only if the costume is owned and RideCustume.IsTimeout is false.
		/// </summary>
		public bool IsRideCustumeVaild(int custumeId)
		{
			return m_custumes.ContainsKey(custumeId) && !m_custumes[custumeId].IsTimeout;
		}

        /// <summary>
        /// toLevel is the target level. A missing row yields 0, which means no cost in the checks
        /// below.
        /// </summary>
        public int GetLevelUpNeedGoodsNum(int toLevel)
        {
            var model = GetLevelModel(toLevel);
            if (model != null)
            {
                return model.needGoodsNum;
            }
            return 0;
        }

        /// <summary>
        /// Reads the level row's level field, which IsCanLevelUp compares against the player's
        /// level.
        /// </summary>
        public int GetLevelUpNeedPlayerLevel(int toLevel)
        {
            var model = GetLevelModel(toLevel);
            if (model != null)
            {
                return model.level;
            }
            return 0;
        }

        public int GetLevelUpNeedGold(int toLevel)
        {
            var model = GetLevelModel(toLevel);
            if (model != null)
            {
                return model.needGold;
            }
            return 0;
        }


        /// <summary>
        /// Caps the reachable ride level at the player's level, e.g. player 45 with table max 100
        /// gives 45, and player 120 gives 100.
        /// </summary>
        public int GetCurLevelUpMaxLevel()
        {
            int curPlayerLevel = UserManager.Instance.CurPlayerLevel;
            int maxlevel = GetMaxLevel();
            return curPlayerLevel >= maxlevel ? maxlevel : curPlayerLevel;
        }

        /// <summary>
        /// Checks run in order and the first failure returns false: max level, player level for
        /// Level + 1, MOUNT_UP module unlock, gold, then level-up goods count.
        /// </summary>
        public bool IsCanLevelUp()
        {
            if (Level >= GetMaxLevel())
            {
                return false;
            }

            int needLevel = GetLevelUpNeedPlayerLevel(Level + 1);
            if (UserManager.Instance.CurPlayerLevel < needLevel)
            {
                return false;
            }

            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_UP))
            {
                return false;
            }

            int needGold = GetLevelUpNeedGold(Level + 1);
            if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < needGold)
            {
                return false;
            }


            int needGoodsNum = GetLevelUpNeedGoodsNum(Level + 1);
            if (GoodsManager.Instance.GetGoodsNum(LevelUpGoodsId) < needGoodsNum)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Quality-up costs come from the target quality's row, e.g. going from quality 2 to 3
        /// reads row 3.
        /// </summary>
        public int GetQualityUpNeedGoodsNum(int toQuality)
        {
            var model = GetQualityModel(toQuality);
            if (model != null)
            {
                return model.needGoodsNum;
            }
            return 0;
        }

        /// <summary>
        /// levelLimit is compared against the ride's own level, not the player's level.
        /// </summary>
        public int GetQualityUpNeedLevel(int toQuality)
        {
            var model = GetQualityModel(toQuality);
            if (model != null)
            {
                return model.levelLimit;
            }
            return 0;
        }

        public int GetQualityUpNeedGold(int toQuality)
        {
            var model = GetQualityModel(toQuality);
            if (model != null)
            {
                return model.needGold;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as IsCanLevelUp: max quality, then ride level against the next quality's
        /// levelLimit, then MOUNT_BREAK unlock, gold and quality-up goods.
        /// </summary>
        public bool IsCanQulityUp()
        {
            if (Quality >= GetMaxQuality())
            {
                return false;
            }

            int needRideLevel = GetQualityUpNeedLevel(Quality + 1);
            if (Level < needRideLevel)
            {
                return false;
            }

            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_BREAK))
            {
                return false;
            }

            int needGold = GetQualityUpNeedGold(Quality + 1);
            if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < needGold)
            {
                return false;
            }


            int needGoodsNum = GetQualityUpNeedGoodsNum(Quality + 1);
            if (GoodsManager.Instance.GetGoodsNum(QualityUpGoodsId) < needGoodsNum)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when the id is not in the current skill set.
        /// </summary>
        public RideSkill GetSkill(int skillId)
        {
            if (m_rideSkills.ContainsKey(skillId))
            {
                return m_rideSkills[skillId];
            }
            return null;
        }

        /// <summary>
        /// Orders skills by enumerating the quality table and skips rows with skillId 0. An id
        /// missing from m_rideSkills adds a null entry.
        /// </summary>
        public List<RideSkill> GetSkills()
        {
            List<RideSkill> list = new List<RideSkill>();
            foreach (var model in DictDataManager.Instance.dictRideQuality.Dict.Values)
            {
                if (model.skillId == 0)
                {
                    continue;
                }
                var skill = GetSkill(model.skillId);
                list.Add(skill);
            }
            return list;
        }

        public int GetResetSkillPointCostRuby()
        {
            return Model.resetSkillPointCostRuby;
        }

        // 数据克隆
        public Ride Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the skill, costume and attribute
            // dictionaries with the original.
            return MemberwiseClone() as Ride;
        }

        // 数据初始化
        public void InitData(InstRideInfo instRideInfo)
        {
            // Quality is assigned before GenrateDefaultSkills because the unlock flags read
            // Quality, and Level before UpdateSumSkillPoint. Server skill infos whose id is not in
            // the default set are ignored.
            m_level = instRideInfo.level;
            m_quality = instRideInfo.qualityId;
            m_useRide = instRideInfo.useRide;
            m_custumeId = instRideInfo.rideCustumeId;
            m_useCustumeShow = instRideInfo.useCustumeShow;

            m_rideSkills = GenrateDefaultSkills();
            foreach (var info in instRideInfo.skillInfos)
            {
                int skillId = info.rideSkillId;
                if (m_rideSkills.ContainsKey(skillId))
                {
                    m_rideSkills[skillId].InitData(info);
                }
            }

            m_custumes = GenrateRideCustumes(instRideInfo.custumeInfos);

            // Skills must already be rebuilt here, since UpdateUseSkillPoint sums over
            // m_rideSkills.
            m_curSkillPoint = instRideInfo.rideSkillPointNum;
            UpdateSumSkillPoint();
            UpdateUseSkillPoint();
        }

        /// <summary>
        /// These overloads only set scalar fields; skills, costumes and cached attributes keep
        /// their previous values.
        /// </summary>
        public void InitData(int level, int quality)
        {
            m_level = level;
            m_quality = quality;
        }

        public void InitData(int level, int quality, int custumeId)
        {
            m_level = level;
            m_quality = quality;
            m_custumeId = custumeId;
        }

        // 数据更新
        public void UpdateData(InstRideInfo instRideInfo)
        {
            // Attributes are recalculated after InitData because the calculation reads this ride's
            // fresh state.
            InitData(instRideInfo);
            UpdateAttribute();

            // 骑宠技能 派发更新事件
            RideManager.Instance.SendRideSkillChange();
        }

        public void UpdateData(int level, int quality)
        {
            InitData(level, quality);
            UpdateAttribute();
        }

        public void ResetSkills(int curSkillPointNum = 0)
        {
            // Every skill is recreated at level 1, and the remaining points are set to the given
            // value (0 by default).
            m_rideSkills = GenrateDefaultSkills();
            UpdateCurSkillPointNum(curSkillPointNum);

            // 骑宠技能 派发更新事件
            RideManager.Instance.SendRideSkillChange();
        }

        /// <summary>
        /// A null info returns null with no change. An unknown skill id still updates the remaining
        /// points and returns null.
        /// </summary>
        public RideSkill UpdateSkill(InstRideSkillInfo instRideSkillInfo, int skillPoint)
        {
            if (instRideSkillInfo == null)
            {
                return null;
            }

            RideSkill skill = GetSkill(instRideSkillInfo.rideSkillId);
            if (skill != null)
            {
                skill.UpdateData(instRideSkillInfo);
            }

            UpdateCurSkillPointNum(skillPoint);
            return skill;
        }

        /// <summary>
        /// Only changes the local field: no event is raised and attributes and tip states are not
        /// recalculated.
        /// </summary>
        public void ChangeCustumeId(int custumeId)
        {
            m_custumeId = custumeId;
        }

        public void ChangeCustumeShowState(bool state)
        {
            m_useCustumeShow = state;
        }

        public void ChangeUseRideState(bool state)
        {
            m_useRide = state;
        }

        /// <summary>
        /// Replaces every RideCustume object, so attributes the old objects had cached are dropped,
        /// then notifies listeners through RideManager.
        /// </summary>
        public void UpdateCustumes(int custumeId, List<InstRideCustumeInfo> instRideCustumeInfos)
        {
            m_custumeId = custumeId;
            m_custumes = GenrateRideCustumes(instRideCustumeInfos);

            RideManager.Instance.SendRideCustom();
        }

        /// <summary>
        /// One level-1 skill per quality row with a nonzero skillId. It is unlocked once the ride
        /// reaches that row's quality, e.g. at quality 3 a row with qualityId 5 stays locked.
        /// Dictionary.Add throws if two rows share a skill id.
        /// </summary>
        private Dictionary<int, RideSkill> GenrateDefaultSkills()
        {
            Dictionary<int, RideSkill> dict = new Dictionary<int, RideSkill>();
            foreach (var model in DictDataManager.Instance.dictRideQuality.Dict.Values)
            {
                if (model.skillId == 0)
                {
                    continue;
                }

                RideSkill skill = new RideSkill();
                skill.InitData(model.skillId, 1);
                skill.IsUnlock = Quality >= model.qualityId;
                skill.NeedRideQuality = model.qualityId;

                dict.Add(skill.Id, skill);
            }
            return dict;
        }

        /// <summary>
        /// Dictionary.Add throws if the list repeats a costume id.
        /// </summary>
        private Dictionary<int, RideCustume> GenrateRideCustumes(List<InstRideCustumeInfo> instRideCustumeInfos)
        {
            Dictionary<int, RideCustume> dict = new Dictionary<int, RideCustume>();
            foreach (var info in instRideCustumeInfos)
            {
                RideCustume custume = new RideCustume();
                custume.InitData(info);

                dict.Add(custume.Id, custume);
            }
            return dict;
        }

        /// <summary>
        /// Sums getSkillPoint over level rows 1..Level, e.g. Level 3 adds rows 1, 2 and 3, and
        /// Level 0 gives 0. Every row up to Level must exist.
        /// </summary>
        private void UpdateSumSkillPoint()
        {
            m_sumSkillPoint = 0;
            for (int level = 1; level <= Level; level++)
            {
                var model = GetLevelModel(level);
                m_sumSkillPoint += model.getSkillPoint;
            }
        }

        /// <summary>
        /// Total points spent, as reported by each skill's GetUseSumSkillPoint.
        /// </summary>
        private void UpdateUseSkillPoint()
        {
            m_useSkillPoint = 0;
            foreach (var skill in m_rideSkills.Values)
            {
                m_useSkillPoint += skill.GetUseSumSkillPoint();
            }
        }

        private void UpdateCurSkillPointNum(int curSkillPoint)
        {
            m_curSkillPoint = curSkillPoint;
        }

        /// <summary>
        /// A type missing from the calculated set yields a new Attribute of that type, which is not
        /// stored in the cache.
        /// </summary>
        public Attribute GetAttribute(AttributeEnum type)
        {
			if (m_attrs == null)
			{
				UpdateAttribute();
			}

            if (m_attrs.ContainsKey(type))
            {
                return m_attrs[type];
            }
            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            m_attrs = AttributeCalculateTools.CalculateRideAttribute(this);
        }

        /// <summary>
        /// 骑宠属性+外形属性
        /// </summary>
        public Attribute GetSumAttribute(AttributeEnum type)
        {
            // Starts from the ride's own value, then adds the selected costume's value only if
            // that costume is owned.
            Attribute attr = new Attribute(type);

			var rideAttr = GetAttribute(type);
			attr.Value = rideAttr.Value;

            var custume = GetRideCustume(CustumeId);
            if (custume != null)
            {
                attr.Value += custume.GetAttribute(type).Value;
            }

            return attr;
        }

        /// <summary>
        /// A locked ride module hides the dot. Otherwise it shows if either the level-up or the
        /// quality-up state shows, using cached values that may be stale.
        /// </summary>
        public TipRedState GetTipRedState()
        {
            if (!IsUnlock())
            {
                return TipRedState.Hide;
            }

            if (GetTipRedLevelUpState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }

            if (GetTipRedQualityUpState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }

            return TipRedState.Hide;
        }

        /// <summary>
        /// Computes both tip states on the first read; later reads return the cached value until
        /// UpdateTipRedState runs again.
        /// </summary>
        public TipRedState GetTipRedLevelUpState()
        {
            if (m_tipRed_levelUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }
            return m_tipRed_levelUp;
        }

        public TipRedState GetTipRedQualityUpState()
        {
            if (m_tipRed_qualityUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }
            return m_tipRed_qualityUp;
        }

        /// <summary>
        /// Both states are set to Hide first, so they never stay Unkown after this call and a
        /// locked module leaves both hidden.
        /// </summary>
        public void UpdateTipRedState()
        {
            m_tipRed_qualityUp = TipRedState.Hide;
            m_tipRed_levelUp = TipRedState.Hide;

            if (!IsUnlock())
            {
                return;
            }

            m_tipRed_levelUp = IsCanLevelUp() ? TipRedState.Show : TipRedState.Hide;
            m_tipRed_qualityUp = IsCanQulityUp() ? TipRedState.Show : TipRedState.Hide;
        }
    }
}
