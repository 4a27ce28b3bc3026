/*
 * One hero's TongXuan entry: hero id, type id and current level, with lookups keyed by them.
 * Level-up rows come from dictTongxuanLevelUpInfo by hero, id and level section, where
 * TongXuanManager.GetLevelSectionByLevel gives the section for a level. Unlock rules come from
 * dictTongxuanLevelUnlock for the next level. IsMaxLevel, IsStep and IsUnlock all answer questions
 * about level + 1. Attributes are cached in a dictionary from AttributeCalculateTools that only
 * UpdateAttribute rebuilds.
 */
using CysaVel.PB;
using System;
using System.Collections.Generic;
namespace CysaVel
{
    public class TongXuan
    {
        public int HeroId { get { return m_heroId; } }
        public int Id { get { return m_id; } }
        public int Level { get { return m_level; } }

        private int m_heroId;//英雄Id
        private int m_id;// 潜力类型
        private int m_level;// 当前显示等级
        //缓存属性表
        private Dictionary<AttributeEnum, Attribute> m_attribute_dict;
        
        public TongXuan()
        {
        }

        public DictTongxuan.Model Model
        {
            get
            {
                return GetModel(m_id);
            }
        }

        public DictTongxuanLevelUpInfo.Model TongXuanLevelUpInfoModel
        {
            get
            {
                int levelSection = TongXuanManager.Instance.GetLevelSectionByLevel(m_level);
                // The section is worked out from the current level on each access, so the row
                // follows level changes without a cache.
                return GetTongXuanLevelUpInfoModel(HeroId, m_id, levelSection);
            }
        }

        public DictTongxuanLevelUnlock.Model LevelUnlockModel
        {
            get
            {
                // Looks at the row for the next level, so it describes what unlocks Level + 1, not
                // the current level.
                return GetLevelUnlockModel(m_id, Level + 1);
            }
        }

        public DictTongxuanSubType.Model TongXuanSubTypeModel
        {
            get
            {
                // Model is a property that looks the row up each time it is read, so this path
                // reads the table twice.
                if (Model != null)
                {
                    return GetSubTypeModel(Model.subtype);
                }
                return null;
            }
        }

        /// <summary>
        /// 初始化Member
        /// </summary>
        /// <param name="heroID"></param>
        /// <param name="model"></param>
        public void InitData(int heroID, DictTongxuan.Model model)
        {
            m_heroId = heroID;
            m_id = model.id;
            // Entries created from the table start at level 0.
            m_level = 0;
        }

        /// <summary>
        /// 初始化Member
        /// </summary>
        /// <param name="instTongXuanInfo"></param>
        public void InitData(InstTongXuanInfo instTongXuanInfo)
        {
            m_heroId = instTongXuanInfo.heroId;
            m_id = instTongXuanInfo.id;
            m_level = instTongXuanInfo.level;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="level"></param>
        public void UpdateData(int level)
        {
            // The attribute cache is not refreshed here; UpdateAttribute must run after a level
            // change for GetAttribute to reflect it.
            m_level = level;
        }

        DictTongxuanLevelUpInfo.Model GetTongXuanLevelUpInfoModel(int heroid, int id, int levelSection)
        {
            return DictDataManager.Instance.dictTongxuanLevelUpInfo.GetModel(heroid, id, levelSection);
        }

        DictTongxuanLevelUnlock.Model GetLevelUnlockModel(int id, int level)
        {
            return DictDataManager.Instance.dictTongxuanLevelUnlock.GetModel(id, level);
        }

        DictTongxuan.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictTongxuan.GetModel(id);
        }

        DictTongxuanSubType.Model GetSubTypeModel(int subtype)
        {
            return DictDataManager.Instance.dictTongxuanSubType.GetModel(subtype);
        }

        public bool IsMaxLevel()
        {
            bool isMax = false;
            // The level counts as max when no level-up row exists for the section containing level
            // + 1.
            DictTongxuanLevelUpInfo.Model levelUpModel = GetTongXuanLevelUpInfoModelByLevel(m_heroId, m_id, m_level + 1);
            if (levelUpModel == null)
            {
                isMax = true;
            }
            return isMax;
        }

        //是否是台阶
        public bool IsStep()
        {
            int stepRemainder = -1;
            if (TongXuanManager.Instance.TongXuanInfo != null)
            {
                int nextLevel = m_level + 1;
                if (nextLevel>0 && TongXuanManager.Instance.TongXuanInfo.StepsSection > 0)
                {
                    // The next level is a step when it is a multiple of StepsSection; for example
                    // with a section of 10, level 9 gives next level 10, so it is a step. A
                    // section of 0 is skipped above.
                    stepRemainder = nextLevel % TongXuanManager.Instance.TongXuanInfo.StepsSection;
                }
            }
            return stepRemainder == 0;
        }

        /// <summary>
        /// 判断是否已解锁
        /// </summary>
        /// <returns></returns>
        public bool IsUnlock()
        {
            // Unlock needs both checks. The sum of StarLv over the hero's XinJues, skipping
            // negatives, must reach xinjueLevel. A type of 0 or less means no TongXuan
            // prerequisite; otherwise some TongXuan of that type must have reached needLevel.
            // Example: xinjueLevel 5 with stars 2 and 3 passes the first check.
            int xinjueLevel = 0;
            bool bXuejueUnlock = false;
            bool bTongxuanUnLock = false;

            // With no unlock row for the next level the entry is treated as locked.
            if (LevelUnlockModel == null)
            {
                return false;
            }
            // If the hero is not found the TongXuan flag stays false, so the result is false
            // whatever the sum.
            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null)
            {
                foreach (var keyValue in hero.XinJues)
                {
                    if (keyValue.Value.StarLv >= 0)
                    {
                        xinjueLevel += keyValue.Value.StarLv;
                    }
                } 
                if (LevelUnlockModel.type <= 0)
                {
                    bTongxuanUnLock = true;
                }
                else
                {
                    foreach (var key in hero.TongXuan)
                    {
                        // Any of the hero's entries with the required type counts, this entry
                        // included.
                        if (key.Value.Model.type == LevelUnlockModel.type)
                        {
                            if (key.Value.Level >= LevelUnlockModel.needLevel)
                            {
                                bTongxuanUnLock = true;
                            }
                        }
                    }
                }
            }
            // LevelUnlockModel looks the row up again here, as on each earlier access in this
            // method.
            bXuejueUnlock = xinjueLevel >= LevelUnlockModel.xinjueLevel;
            return bXuejueUnlock && bTongxuanUnLock;
        }

        public DictTongxuanLevelUpInfo.Model GetTongXuanLevelUpInfoModelByLevel(int heroid, int id, int level)
        {
            int levelSection = TongXuanManager.Instance.GetLevelSectionByLevel(level);
            return GetTongXuanLevelUpInfoModel(heroid, id, levelSection);
        }

        public Attribute GetAttribute(AttributeEnum type)
        {
            if (m_attribute_dict == null)
            {
                UpdateAttribute();
            }

            // Checked again after rebuilding, so a null result from the calculation still falls
            // through to a default Attribute.
            if (m_attribute_dict != null && m_attribute_dict.ContainsKey(type))
            {
                return m_attribute_dict[type];
            }

            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            // Uses the current level, so call this after UpdateData to keep cached attributes in
            // line with the level.
            m_attribute_dict = AttributeCalculateTools.CalculateTongxuanAttrs(m_heroId, m_id, m_level);
        }
    }
}
