/*
 * Holds the skills granted by a hero's talisman, keyed by skill id, along with the skin id, score
 * skin id and scale given at construction. The constructor builds skills from the input lists, and
 * ChangeTailsmanSkillData replaces them all. OrderUpdate, Ready and Clear touch only skills not
 * marked unUse.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    public class InputTalismanSkillData
    {
        public Battle.Engine.InputData.InputSkillData skill = new Battle.Engine.InputData.InputSkillData();
        public float extraVal = -1;//超出限值的值
    }

    public class HeroTalismanSkillManager : ILogicModel
    {
        private Dictionary<int, EngienSkill> m_skills;
        private EngineHero m_owner;
        public int skinId;
        public string scoreSkinId;
        public float skinScale;

        public HeroTalismanSkillManager(EngineHero owner, Dictionary<int, List<InputTalismanSkillData>> tailsmanSkills, int skinId = 0, string scoreId = null, float scale = 1f)
        {
            m_owner = owner;
            m_skills = new Dictionary<int, EngienSkill>();
            this.skinId = skinId;
            this.scoreSkinId = scoreId;
            this.skinScale = scale;
            
            if(tailsmanSkills != null && tailsmanSkills.Count > 0)
            {
                foreach(var skillList in tailsmanSkills.Values)
                {
                    foreach (var skilldata in skillList)
                    {
                        // The skill class comes from the table model's type, looked up by skill
                        // id.
                        DictHeroSkill.Model model = CysaVel.Skill.GetModel(skilldata.skill.skillId);
                        EngienSkill engineSkill = SkillFactory.CreateSkill((SkillClass)model.type);
                        // Keys are skill ids across every list, so a repeated id replaces the
                        // earlier skill.
                        m_skills[skilldata.skill.skillId] = engineSkill;
                        if (skilldata.skill.isUnLock) // 对外显示已经解锁的技能
                        {
                            engineSkill.InitData(skilldata.skill.skillId, skilldata.skill, owner, false, skilldata.extraVal, true);
                        }
                        else
                        {
                            // Locked skills pass true as the fourth argument and unlocked ones
                            // pass false; both also pass extraVal, with true as the last argument.
                            engineSkill.InitData(skilldata.skill.skillId, skilldata.skill, owner, true, skilldata.extraVal, true);
                        }
                    }                    
                }
            }
        }

        //使用与更换式神后
        public void ChangeTailsmanSkillData(int heroid, TalismanData tailsmanData)
        {
            // Data for any other hero is ignored.
            if (heroid != m_owner.heroId)
            {
                return;
            }
            // Every old skill is cleared, unused ones included, before the dictionary is emptied;
            // null talisman data leaves the hero with no talisman skills.
            foreach(var pair in m_skills)
            {
                pair.Value.Clear();
            }
            m_skills.Clear();
            if(tailsmanData != null)
            {
                foreach (var pair in tailsmanData.Skills)
                {
                    DictHeroSkill.Model model = CysaVel.Skill.GetModel(pair.Key);
                    EngienSkill engineSkill = SkillFactory.CreateSkill((SkillClass)model.type);
                    m_skills[pair.Key] = engineSkill;

                    // Each new skill gets default level 1 data with no last cast time, and the
                    // talisman's value for the skill is passed in as the extra value.
                    Battle.Engine.InputData.InputSkillData skilldata = new Battle.Engine.InputData.InputSkillData();
                    skilldata.skillId = pair.Key;
                    skilldata.skillLev = 1;
                    skilldata.weight = model.weight;
                    skilldata.castRadio = 1;
                    skilldata.lastCastUTCTime = 0;

                    // Every replacement skill passes true, the value the constructor uses for
                    // locked skills.
                    engineSkill.InitData(pair.Key, skilldata, m_owner, true, pair.Value,true);
                }
            }
        }

        public void OrderUpdate()
        {
            foreach (var pair in m_skills)
            {
                if (pair.Value.unUse) continue;
                pair.Value.OrderUpdate();
            }
        }

        public void Ready()
        {
            foreach (var engin in m_skills.Values)
            {
                if (engin.unUse) continue;
                engin.Ready();
            }
        }

        public void Clear()
        {
            foreach (var engin in m_skills.Values)
            {
                if (engin.unUse) continue;
                engin.Clear();
            }
        }
    }
}
