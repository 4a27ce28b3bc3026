/*
 * Represents one node inside a formation: its id and level, with everything else read from the
 * node, level-up and skill config tables. Levels come from InitData or UpdateData. Unlocking asks
 * ZhenFaManager for the owning formation, so the node must belong to the current player's
 * formations. Attributes and the level-up red-dot state are cached, filled on first read and
 * refreshed only by their update methods.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ZhenYan
    {
        private int m_id;
        private int m_level;
        Dictionary<AttributeEnum, Attribute> m_attri;

        /// <summary>
        /// Unkown marks a state not yet computed; it is filled on first read and later changed only
        /// by UpdateTipRedState.
        /// </summary>
        private TipRedState m_tipRed_levelUp = TipRedState.Unkown;

        public ZhenYan()
        {

        }

        public int Id
        {
            get
            {
                return m_id;
            }
        }

        public int Level
        {
            get
            {
                return m_level;
            }
        }

        public string Name 
        {
            get
            {
                return Skill.GetModel(SkillId).skillName;
            }
        }

        public string Desc 
        {
            get
            {
                string str = string.Empty;
                string skillDesc = Skill.GetSkillDesc(SkillId, Level);
                string battleTypeDesc = DictDataManager.Instance.dictBattleType.GetModel((int)EffectBattleType).desc;
                // Fills the localized template with the battle type's description and the skill
                // description at the current level.
                str = string.Format(LanguageManager.Instance.GetText("chongxue", "inBattleX"), battleTypeDesc, skillDesc);
                return str;
            }
        }

        public int SkillId
        {
            get
            {
                return Model.skillId;
            }
        }

        public DictBattleTypeEnum EffectBattleType
        {
            get
            {
                return (DictBattleTypeEnum)Model.effectBattleType;
            }
        }

        public DictZhenYan.Model Model
        {
            get
            {
                return GetModel(Id);
            }
        }

        public static DictZhenYan.Model GetModel(int zhenYanId)
        {
            return DictDataManager.Instance.dictZhenYan.GetModel(zhenYanId);
        }

        public static DictZhenYanLevelUp.Model GetLevelUpModel(int zhenYanId, int level)
        {
            return DictDataManager.Instance.dictZhenYanLevelUp.GetModel(zhenYanId, level);
        }

        public static int GetMaxLevel(int zhenYanId)
        {
            return DictDataManager.Instance.dictZhenYanLevelUp.GetMaxLevel(zhenYanId);
        }
        
        /// <summary>
        /// Requires the owning formation to be unlocked and the player's level to meet the node's
        /// limit. A predecessor id of 0, or one missing from the formation, does not block;
        /// otherwise its level must reach the required level.
        /// </summary>
        public bool IsUnlock()
        {
            ZhenFa zhenFa = ZhenFaManager.Instance.GetZhenFaByZhenYan(Id);
            if (!zhenFa.IsUnlock())
            {
                return false;
            }
            if (UserManager.Instance.CurPlayerLevel < GetPlayerLevelLimit())
            {
                return false;
            }
            int preZhenYanId = GetPreZhenYanId();
            if (preZhenYanId != 0)
            {
                ZhenYan preZhenYan = zhenFa.GetZhenYan(preZhenYanId);
                if (preZhenYan != null)
                {
                    if (preZhenYan.Level < GetPreZhenYanLevelLimit())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsFirstLock()
        { 
            ZhenFa zhenFa = ZhenFaManager.Instance.GetZhenFaByZhenYan(Id);     
            int preZhenYanId = GetPreZhenYanId();
            if (preZhenYanId != 0)
            {
                ZhenYan preZhenYan = zhenFa.GetZhenYan(preZhenYanId);
                if (preZhenYan != null)
                {
                    // True only when the predecessor's level equals the requirement exactly, not
                    // when it is higher.
                    if (preZhenYan.Level == GetPreZhenYanLevelLimit())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int GetPlayerLevelLimit()
        {
            return Model.limitPlayerLevel;
        }

        public int GetPreZhenYanId()
        {
            return Model.preId;
        }

        public int GetPreZhenYanLevelLimit()
        {
            return Model.preZhenYanLevel;
        }

        public List<int> GetNextZhenYanIds()
        { 
            return Model.nextIds;
        }

        /// <summary>
        /// Sums costPoint over levels 1 through Level. Example: costs 1, 2 and 3 give 6 at level 3;
        /// level 0 gives 0.
        /// </summary>
        public int UseZhenFaPoint()
        {
            int result = 0;
            for (int i = 1; i <= Level; i++)
            {
                DictZhenYanLevelUp.Model levelModel = GetLevelUpModel(Id, i);
                result += levelModel.costPoint;
            }
            return result;
        }

        public int GetMaxLevel()
        {
            return GetMaxLevel(Id);
        }

        /// <summary>
        /// Returns 0 for a level above the maximum or one with no config row.
        /// </summary>
        public int GetCostGold(int toLevel)
        {
            if (toLevel > GetMaxLevel())
            {
                return 0;
            }
            DictZhenYanLevelUp.Model levelModel = GetLevelUpModel(Id, toLevel);
            if (levelModel != null)
            {
                return levelModel.costGold;
            }
            return 0;
        }

        public int GetCostZhenFaPoint(int toLevel)
        {
            if (toLevel > GetMaxLevel())
            {
                return 0;
            }
            DictZhenYanLevelUp.Model levelModel = GetLevelUpModel(Id, toLevel);
            if (levelModel != null)
            {
                return levelModel.costPoint;
            }
            return 0;
        }

        /// <summary>
        /// Checks the cost of the next level (Level + 1) against the player's gold and formation
        /// points; a node already at its maximum level cannot level up.
        /// </summary>
        public bool IsCanLevelUp()
        {
            if (Level >= GetMaxLevel())
            {
                return false;
            }
            int costGold = GetCostGold(Level + 1);
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) < costGold)
            {
                return false;
            }
            int costZhenFaPoint = GetCostZhenFaPoint(Level + 1);
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.ZhenFaPoint) < costZhenFaPoint)
            {
                return false;
            }
            return true;
        }

        public bool IsVaildForHero(int heroId)
        {
			DictHero.Model model = Hero.GetModel (heroId);
			if (model == null) {
				return false;
			}
            // The hero's career must appear in the node's career list; an unknown hero id gives
            // false.
            return Model.heroCareers.Contains(model.careerId);
        }

        public void InitData(int id, int level = 0)
        {
            m_id = id;
            // Level defaults to 0, which is how nodes built from config start; the cached
            // attributes and red-dot state are left as they are.
            m_level = level;
        }

        public void InitData(CysaVel.PB.ZhenYanItem zhenYanItem)
        {
            m_id = zhenYanItem.zhenYanId;
            m_level = zhenYanItem.zhenYanLevel;
        }

        public void UpdateData(CysaVel.PB.ZhenYanItem zhenYanItem)
        {
            InitData(zhenYanItem);
            // Recomputes the attributes right after the level changes so later GetAttribute calls
            // match the new level.
            UpdateAttribute();
        }


        public Attribute GetAttribute(AttributeEnum type)
        {
            if (m_attri == null)
            {
                UpdateAttribute();
            }
            if (m_attri.ContainsKey(type))
            {
                return m_attri[type];
            }
            // Unknown attribute types get a fresh Attribute that is returned but not stored in the
            // cache.
            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            m_attri = AttributeCalculateTools.CalculateZhenYanAttribute(this);
        }

        public TipRedState GetTipRedState()
        {
            if (GetTipRedLevelUpState() == TipRedState.Show)
                return TipRedState.Show;
            return TipRedState.Hide;
        }

        public TipRedState GetTipRedLevelUpState()
        {
            if (m_tipRed_levelUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }
            return m_tipRed_levelUp;
        }

        public void UpdateTipRedState()
        {
            // Set to Hide first, so a locked node caches Hide even though it returns early.
            m_tipRed_levelUp = TipRedState.Hide;
            if (!IsUnlock())
                return;
            m_tipRed_levelUp = IsCanLevelUp() ? TipRedState.Show : TipRedState.Hide;
        }
    }
}
