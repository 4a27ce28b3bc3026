/*
 * Holds one ride skill's id, level, unlock flag and required ride quality, and reads its name,
 * description, kind and per-level table row from dictionary data each time they are accessed. Id
 * and level are set only through InitData. UpdateData additionally asks RideManager to publish the
 * current ride's whole skill list, so listeners see the change.
 */
using UnityEngine;
using LitJson;
using CysaVel.PB;

namespace CysaVel
{
    public class RideSkill
    {
        int m_id;
        public int Id
        {
            get
            {
                return m_id;
            }
        }
        int m_level;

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
                // Name and Desc are fetched from the Skill tables on every read, so they follow
                // the current Id and Level.
                return Skill.GetModel(Id).skillName;
            }
        }

        public string Desc
        {
            get
            {
                return Skill.GetSkillDesc(Id, Level);
            }
        }

        public DictRideSkillLevelUp.Model Model
        {
            get
            {
                return GetModel(Id,Level);
            }
        }

        bool m_isUnlock;
        public bool IsUnlock
        {
            set
            {
                m_isUnlock = value;
            }
            get
            {
                return m_isUnlock;
            }
        }

        /// <summary>
        /// Set from outside; nothing in this class reads it.
        /// </summary>
        int m_needRideQuality;
        public int NeedRideQuality
        {
            get { return m_needRideQuality; }
            set 
            {
                m_needRideQuality = value; 
            }
        }

        public SkillKindEnum Kind
        {
            get
            {
                return (SkillKindEnum)(Skill.GetModel(m_id)).kind;
            }
        }

        public DictRideSkillLevelUp.Model GetModel(int skillId,int level)
        {
            return DictDataManager.Instance.dictRideSkillLevelUp.GetModel(skillId, level);
        }
        public int GetMaxLevel(int skillId)
        {
            return DictDataManager.Instance.dictRideSkillLevelUp.GetMaxLevel(skillId);
        }

        /// <summary>
        /// Adds needSkillPoint for levels 1 up to and including Level, and skips levels that have
        /// no table row. For example, level 3 with costs 1, 2 and 3 gives 6, while level 0 gives 0.
        /// </summary>
        public int GetUseSumSkillPoint()
        {
            int sum = 0;
            for (int i = 1; i < (Level + 1); i++)
            {
                DictRideSkillLevelUp.Model model = DictDataManager.Instance.dictRideSkillLevelUp.GetModel(Id, i);
                if (model != null)
                {
                    sum += model.needSkillPoint;
                }
            }
            return sum;
        }

        public int GetMaxLevel()
        {
            return GetMaxLevel(Id);
        }

        public RideSkill()
        {

        }

        /// <summary>
        /// When no level is given, the skill starts at level 1.
        /// </summary>
        public void InitData(int skillId, int level = 1)
        {
            m_id = skillId;
            m_level = level;
        }

        public void InitData(InstRideSkillInfo instRideSkillInfo)
        {
            m_id = instRideSkillInfo.rideSkillId;
            m_level = instRideSkillInfo.rideSkillLevel;
        }

        public void UpdateData(InstRideSkillInfo instRideSkillInfo)
        {
            InitData(instRideSkillInfo);
            // The event is sent after InitData so the snapshot includes this skill's new values.
            // It reports every skill of the current player's ride, not only this one.
            RideManager.Instance.SendRideSkillChange();
        }

    }
}
