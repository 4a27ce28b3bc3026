/*
 * Builds one skill per input entry, creating it through SkillFactory from the skill model's type
 * and keying it by skill id. Locked entries are initialised with the extra true argument.
 * RefreshChongxueSkillData later syncs each skill's unlock state and level from grow data. Ready,
 * Clear and OrderUpdate forward only to skills whose unUse flag is false, so locked skills receive
 * no lifecycle calls.
 */
using System.Collections.Generic;
using CysaVel;
using Battle.Engine.InputData;

namespace Battle.Engine
{
    /// <summary>
    /// Wrapper that carries one skill's input data into HeroChongxueSkillManager.
    /// </summary>
    public class InputChongxueSkillData
    {
        public InputSkillData skill = new InputSkillData();
    }

    /// <summary>
    /// 英雄冲穴技能
    /// </summary>
    public class HeroChongxueSkillManager : ILogicModel
    {
        /// <summary>
        /// Keyed by skill id, so two input entries with the same skill id leave only the last
        /// created skill.
        /// </summary>
        private Dictionary<int, EngienSkill> m_skills = new Dictionary<int, EngienSkill>();

        public HeroChongxueSkillManager(EngineHero owner, Dictionary<int, InputChongxueSkillData> chongxueSkills)
        {
            // With no input the dictionary stays empty, and every later method loops over nothing.
            if (chongxueSkills == null)
            {
                return;
            }

            m_skills.Clear();
            foreach (var item in chongxueSkills.Values)
            {
                DictHeroSkill.Model model = CysaVel.Skill.GetModel(item.skill.skillId);
                EngienSkill skill = SkillFactory.CreateSkill((SkillClass)model.type);
                m_skills[item.skill.skillId] = skill;

                // Unlocked skills get the plain InitData; locked ones pass true as the extra
                // argument.
                if (item.skill.isUnLock)
                {
                    skill.InitData(item.skill.skillId, item.skill, owner);
                }
                else
                {
                    skill.InitData(item.skill.skillId, item.skill, owner, true);
                }
            }
        }

        /// <summary>
        /// Only skills that appear in chongxues are touched; the others keep their current state
        /// and level.
        /// </summary>
        public void RefreshChongxueSkillData(int heroid, Dictionary<int, CysaVel.GrowSkillData> chongxues)
        {
            foreach (var skillId in m_skills.Keys)
            {
                if (chongxues.ContainsKey(skillId))
                {
                    // The unlock state matches when unUse equals the negation of isUnLock; if the
                    // level also matches, nothing is redone.
                    if (m_skills[skillId].unUse == !chongxues[skillId].isUnLock  &&
                        chongxues[skillId].level == m_skills[skillId].level)
                    {
                        continue;
                    }

                    // This only ever clears unUse, so a skill reported as locked again is not
                    // switched off here.
                    if (m_skills[skillId].unUse && chongxues[skillId].isUnLock)
                    {
                        m_skills[skillId].unUse = false;
                    }
                    // LevelUp receives the difference, not the target. Example: a skill at level 2
                    // with grow data at 5 gets LevelUp(3), and a lower grow level gives a negative
                    // step.
                    m_skills[skillId].LevelUp(chongxues[skillId].level - m_skills[skillId].level);
                    // Usable skills are re-readied after a level or unlock change.
                    if (!m_skills[skillId].unUse)
                    {
                        m_skills[skillId].Ready();
                    }
                }
            }
        }


        public void Ready()
        {
            foreach (var skill in m_skills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Ready();
                }
            }
        }

        public void Clear()
        {
            foreach (var skill in m_skills.Values)
            {
                if (!skill.unUse)
                {
                    skill.Clear();
                }
            }
        }

        public void OrderUpdate()
        {
            foreach (var item in m_skills)
            {
                var skill = item.Value;

                if (!skill.unUse)
                {
                    skill.OrderUpdate();
                }
            }
        }
    }
}
