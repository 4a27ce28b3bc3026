/*
 * Models one xue of one hero: its config id, owning hero id, level and experience within that
 * level. The static helpers look up config rows in DictDataManager by id, level or hero. The
 * instance members build on them for name, description, unlock check, exp needs and gold or ruby
 * costs. Attributes are computed by AttributeCalculateTools and cached in m_attri. UpdateData
 * refreshes both the state and that cache, while IniData and InitData only set the state.
 */
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class ChongXue
    {
        private int m_id;
        private int m_heroId;
        private int m_level;// 冲穴等级
        private int m_levelExp; // 相对当前等级已增加的经验
        /// <summary>
        /// Null until GetAttribute or UpdateAttribute first runs. After that it holds the whole
        /// result of the last calculation.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_attri;

        public int Id { get { return m_id; } }
        public int HeroId { get { return m_heroId; } }
        public int Level { get { return m_level; } }
        public int LevelExp { get { return m_levelExp; } }
        /// <summary>
        /// Looked up again on every access and not cached. GetName, GetHeroQualityLimit and the
        /// cost methods all go through it.
        /// </summary>
        public DictChongXue.Model Model { get { return GetModel(Id); } }

        public static DictChongXue.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictChongXue.GetModel(id);
        }
        public static DictChongXueLevel.Model GetLevelModel(int id, int level)
        {
            return DictDataManager.Instance.dictChongXueLevel.GetModel(id, level);
        }
        public static int GetMaxLevel(int id)
        {
            return DictDataManager.Instance.dictChongXueLevel.GetMaxLevel(id);
        }
        public static DictChongXueEffect.Model GetEffectModel(int heroId, int xueId)
        {
            return DictDataManager.Instance.dictChongXueEffect.GetModel(heroId, xueId);
        }
        /// <summary>
        /// Returns DictBattleTypeEnum.All when this hero and xue have no effect row.
        /// </summary>
        public static DictBattleTypeEnum GetEffectBattleType(int heroId, int xueId)
        {
            DictChongXueEffect.Model model = GetEffectModel(heroId, xueId);
            if (model != null)
            {
                return (DictBattleTypeEnum)model.effectBattleType;
            }
            return DictBattleTypeEnum.All;
        }
        public DictBattleTypeEnum EffectBattleType
        {
            get
            {
                return GetEffectBattleType(HeroId, Id);
            }
        }
        /// <summary>
        /// Returns 0 when this hero and xue have no effect row. SendChongxueSkillChange uses this
        /// value as a dictionary key.
        /// </summary>
        public int EffectSkillId
        {
            get
            {
                DictChongXueEffect.Model model = GetEffectModel(HeroId, Id);
                if (model != null)
                {
                    return model.skillId;
                }
                return 0;
            }
        }

        public string GetName() 
        {
            return Model.name;
        }

        /// <summary>
        /// The result is the effect skill's description at this xue's current level, from
        /// Skill.GetSkillDesc.
        /// </summary>
        public string GetDesc() 
        {
            string desc = string.Empty;
            string skillDesc = Skill.GetSkillDesc(EffectSkillId, Level);
            string battleType = DictDataManager.Instance.dictBattleType.GetModel((int)EffectBattleType).desc;
            desc = skillDesc;
            return desc;
        }

        /// <summary>
        /// Returns false while the Meridians module is locked. Otherwise it compares the owning
        /// hero's Quality to the config limit, so quality 3 against a limit of 3 counts as
        /// unlocked.
        /// </summary>
        public bool IsUnlock()
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.Meridians))
            {
                return false;
            }

            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero.Quality >= this.GetHeroQualityLimit())
            {
                return true;
            }                
            return false;
        }
        public int GetHeroQualityLimit()
        {
            return Model.heroQualityLimit;
        }
        public int GetMaxLevel()
        {
            return ChongXue.GetMaxLevel(Id);
        }
        /// <summary>
        /// Returns the needExp of the level row for toLevel, or 0 when that row is missing.
        /// GenerateXueForAddExp reads it as the exp needed to go from toLevel-1 to toLevel.
        /// </summary>
        public int GetNeedExp(int toLevel)
        {
            DictChongXueLevel.Model model = ChongXue.GetLevelModel(Id, toLevel);
            if(model != null) {
                return model.needExp;
            }
            return 0;
        }
        public List<int> GetExpGoodsIds(bool sort = false)
        {
            return GoodsManager.Instance.GetChongXueExpGoods(sort);
        }
        public int GetExpGoodsSupplyExp(int goodsId)
        {
            return GoodsManager.Instance.GetChongXueExpGoodsSupplyExp(goodsId);
        }
        /// <summary>
        /// Integer multiply by the per-exp gold price. For example, 50 exp at 20 gold each gives
        /// 1000.
        /// </summary>
        public int GetNeedGoldForExp(int exp)
        {
            return exp * Model.oneExpNeedGold;
        }
        /// <summary>
        /// Divides by exp per ruby and truncates toward zero. For example, 250 exp at 100 per ruby
        /// gives 2, so a remainder below one ruby's worth costs nothing.
        /// </summary>
        public int GetNeedRuby(int exp)
        {
            double rubyExp = Model.oneRubyToExp;
            int ruby = (int)(exp * 1.0 / rubyExp);
            return ruby;
        }

        /// <summary>
        /// Overwrites the state from a server packet but leaves the cached attributes as they were.
        /// </summary>
        public void IniData(CysaVel.PB.InstXueInfo instXueInfo)
        {
            m_heroId = instXueInfo.heroId;
            m_id = instXueInfo.xueId;
            m_level = instXueInfo.level;
            m_levelExp = instXueInfo.levelExp;
        }

        public void InitData(int heroId, int xueId, int level, int levelExp)
        {
            m_heroId = heroId;
            m_id = xueId;
            m_level = level;
            m_levelExp = levelExp;
        }

        /// <summary>
        /// The state must be set before the recalculation, because AttributeCalculateTools is given
        /// this object.
        /// </summary>
        public void UpdateData(CysaVel.PB.InstXueInfo instXueInfo)
        {
            this.IniData(instXueInfo);
            this.UpdateAttribute();
        }

        /// <summary>
        /// Computes the attributes on first use. A type missing from the result gives a new
        /// Attribute(type) that is not stored in the cache.
        /// </summary>
        public Attribute GetAttribute(AttributeEnum type)
        {
            if(m_attri == null)
            {
                this.UpdateAttribute();
            }
            if (m_attri.ContainsKey(type))
            {
                return m_attri[type];
            }
            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            m_attri = AttributeCalculateTools.CalculateXueAttribute(this);
        }
    }
}
