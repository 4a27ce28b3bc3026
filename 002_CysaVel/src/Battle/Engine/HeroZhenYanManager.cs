/*
 * Holds a hero's ZhenYan skills keyed by their dict id rather than their skill id, built from
 * input data with locked ones flagged. RefreshZhenyanSkillData syncs each known entry's lock state
 * and level with new data. Ready and Clear touch only skills not marked unUse.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    public class InputZhenYanSkillData
    {
        /// <summary>
        /// The key used in m_skills; when two entries share it, only the later skill is kept.
        /// </summary>
        public int dictId;
        public Battle.Engine.InputData.InputSkillData skill = new Battle.Engine.InputData.InputSkillData();
    }
    public class HeroZhenYanManager : ILogicModel
    {
        //第一个int表示当前天赋所在的dictId
        private Dictionary<int, EngienSkill> m_skills = new Dictionary<int, EngienSkill>();

        public HeroZhenYanManager(EngineHero owner, Dictionary<int, InputZhenYanSkillData> zhenyanSkills)
        {
            if(zhenyanSkills == null) return;
            m_skills.Clear();
            foreach(var pair in zhenyanSkills.Values)
            {
                DictHeroSkill.Model model = CysaVel.Skill.GetModel(pair.skill.skillId);
                // The skill class comes from Skill.GetSkillKind applied to the model type.
                EngienSkill engine = SkillFactory.CreateSkill((SkillClass)Skill.GetSkillKind(model.type));
                m_skills[pair.dictId] = engine;
                if (pair.skill.isUnLock) // 对外显示已经解锁的技能
                {
                    engine.InitData(pair.skill.skillId, pair.skill, owner, false, -1, false);
                }
                else
                {
                    engine.InitData(pair.skill.skillId, pair.skill, owner, true, -1, false);
                }
            }
        }

        public void RefreshZhenyanSkillData(Dictionary<int, GrowSkillData> zhenyans)
        {
            foreach (var dictId in m_skills.Keys)
            {
                if (zhenyans.ContainsKey(dictId))
                {
                    // An entry is redone when its lock state or level differs: unUse follows the
                    // new lock state, the level moves by the difference, and the skill is readied
                    // even if it just became locked. For example, going from locked at level 1 to
                    // unlocked at level 2 sets unUse to false and calls LevelUp(1). Dict ids
                    // missing from the new data keep their current state.
                    if (m_skills[dictId].unUse != !zhenyans[dictId].isUnLock || zhenyans[dictId].level != m_skills[dictId].level) // 认为等级修改过
                    {
                        m_skills[dictId].unUse = !zhenyans[dictId].isUnLock;
                        m_skills[dictId].LevelUp(zhenyans[dictId].level - m_skills[dictId].level);
                        m_skills[dictId].Ready();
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
