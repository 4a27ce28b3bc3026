/*
 * Holds a hero's XinJue skills keyed by skill id. They are built from input data with locked ones
 * flagged, and RefreshXinjueSkill can activate them later. Ready and Clear touch only skills not
 * marked unUse.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    public class HeroXinJueManager : ILogicModel
    {
        private Dictionary<int, EngienSkill> m_skills = new Dictionary<int, EngienSkill>();

        public HeroXinJueManager(EngineHero owner, Dictionary<int, Battle.Engine.InputData.InputSkillData> xinjueskills)
        {
            if(xinjueskills == null)
            {
                return;
            }
            m_skills.Clear();
            foreach(var pair in xinjueskills)
            {
                DictHeroSkill.Model model = CysaVel.Skill.GetModel(pair.Key);
                // Unlike the talisman manager, the skill class comes from Skill.GetSkillKind
                // applied to the model type.
                EngienSkill engineSkill = SkillFactory.CreateSkill((SkillClass)Skill.GetSkillKind(model.type));
                m_skills[pair.Key] = engineSkill;
                // Locked skills pass true as the fourth argument and unlocked ones pass false,
                // with no extra value.
                if (pair.Value.isUnLock) // 对外显示已经解锁的技能
                {
                    engineSkill.InitData(pair.Key, pair.Value, owner, false, -1, false);
                }
                else
                {
                    engineSkill.InitData(pair.Key, pair.Value, owner, true, -1, false);
                }
            }
        }

		public void RefreshXinjueSkill(Dictionary<int, int> xinjueskill) 
		{
		    foreach (int xinjueid in xinjueskill.Keys)
	        {
                if (m_skills.ContainsKey(xinjueid))
                {
                    // Only skills that are still unused are changed. Each one is marked used,
                    // moved to the given level by the difference and then readied; for example,
                    // level 1 with a given 3 calls LevelUp(2). Skills that are already active keep
                    // their level, and unknown ids are skipped.
                    if (m_skills[xinjueid].unUse)
                    {
                        m_skills[xinjueid].unUse = false;
                        m_skills[xinjueid].LevelUp(xinjueskill[xinjueid] - m_skills[xinjueid].level);
                        m_skills[xinjueid].Ready();
                    }
                }
	        }
		}


        public void Ready()
        {
            foreach (EngienSkill engin in m_skills.Values)
            {
                if (engin.unUse) continue;
                engin.Ready();
            }
        }

        public void Clear()
        {
            foreach (EngienSkill engin in m_skills.Values)
            {
                if (engin.unUse) continue;
                engin.Clear();
            }
        }

        public void OrderUpdate()
        {
        }
    }
}
