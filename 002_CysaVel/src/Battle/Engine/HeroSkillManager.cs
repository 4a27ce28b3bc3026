/*
 * Builds and tracks a hero's skills and groups them into combo chains, keyed by the conclude skill
 * id that each skill's model names. The constructor creates every skill from its table model,
 * sorts each chain by comboSeq, orders the chain ids by weight and works out the range over which
 * active chains can be cast. Slot data from RefreshSkillPos limits which chains CouldUseSkill
 * allows. Ready must run before use, because it picks currentSkill and resets the combo indexes.
 * clickedSkillId and pressedSkillId hold input, and -1 means none.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using System;

namespace Battle.Engine
{
    public class HeroSkillManager : ILogicModel
    {
        public EngienSkill currentSkill;			// 普通攻击
        public int clickedSkillId;					// 点击的技能id
        public int pressedSkillId;					// 按住的技能id
        public const double conditionTargetSkillTime = 3;	// 切目标技能半持续时间
        public double ConditionTargetSkillUpdateTimer { get; protected set; }	// 切target技能的最后一次设置的时间
        protected EngienSkill conditionTargetSkill;	// 锁定目标状态下的默认普通攻击
        public EngienSkill ConditionTargetSkill		// 锁定目标状态下的默认普通攻击
        {
            get
            {
                return conditionTargetSkill;
            }
            set
            {
                conditionTargetSkill = value;
                // Each assignment stamps the engine's current time, so the update timer records
                // when the lock-target skill was last set.
                ConditionTargetSkillUpdateTimer = this.manager.currentTimer;
            }
        }

        public EngienSkill BigSkill
        {
            get
            {
                // Slot 0 names the skill returned here; the result is null when slot 0 is
                // unassigned or points at an id this hero does not have.
                if (SkillPos.ContainsKey(0) && skills.ContainsKey(SkillPos[0]))
                { return skills[SkillPos[0]]; }
                return null;
            }
        }

        public int requestSkillId
        {
            get
            {
                // A clicked skill takes priority over a held one; for example, clicked 0 and
                // pressed 12 gives 12, and two non-positive ids give -1.
                if (clickedSkillId > 0)
                {
                    return clickedSkillId;
                }
                else if (pressedSkillId > 0)
                {
                    return pressedSkillId;
                }
                return -1;
            }
        }

        public Dictionary<int, List<EngienSkill>> comboSkills = new Dictionary<int, List<EngienSkill>>();
        public Dictionary<int, int> autoComboSkillIndex = new Dictionary<int, int>();
        public Dictionary<int, EngienSkill> skills = new Dictionary<int, EngienSkill>();

        /// <summary>
        /// Conclude skill ids in descending weight order, each listed once.
        /// </summary>
        public List<int> orderConcludeSkillId = new List<int>();
        public Dictionary<int, int> SkillPos = new Dictionary<int, int>();
        /// <summary>
        /// Every conclude skill id assigned to a slot; an empty list means no slot restriction.
        /// </summary>
        public List<int> usedSkillPos = new List<int>();

        public EngineManager manager;
        public double lastCastSkillTimer;

        public float minSkillRange = 0.5f;
        public float maxSkillRange = 0.5f;

        public HeroSkillManager(EngineHero owner, List<DictHeroSkill.Model> heroSkills, Dictionary<int, InputData.InputSkillData> concludeSkillData, Dictionary<int, int> skillPos)
        {
            manager = owner.manager;
            // With no skill list the constructor stops here, leaving both ranges at 0.5 and both
            // input ids at 0 rather than -1.
            if (heroSkills == null) return;
            RefreshSkillPos(skillPos);
            foreach (var dhs in heroSkills)
            {
                EngienSkill es = SkillFactory.CreateSkill((SkillClass)dhs.type);
                skills[dhs.id] = es;
                // A skill whose chain has input data is set up from that data with the flag false.
                // Otherwise default level 1 data is built, and only attacks and passives with a
                // skillIndex of 0 or less get false; the rest get true, the value the other
                // managers pass for skills that are not unlocked.
                if (concludeSkillData.ContainsKey(dhs.concludeSkillId))
                {
                    es.InitData(dhs.id, concludeSkillData[dhs.concludeSkillId], owner, false);
                }
                else
                {
                    Battle.Engine.InputData.InputSkillData newData = new Battle.Engine.InputData.InputSkillData();
                    newData.skillLev = 1;
                    newData.weight = dhs.weight;
                    newData.castRadio = 1;
                    newData.skillId = dhs.id;
                    if (dhs.kind == (int)CysaVel.SkillKindEnum.Attack)
                    { es.InitData(dhs.id, newData, owner, false); }
                    else if (dhs.skillIndex <= 0 && dhs.kind == (int)CysaVel.SkillKindEnum.PassiveSkill)
                    {
                        es.InitData(dhs.id, newData, owner, false);
                    }
                    else
                    {
                        es.InitData(dhs.id, newData, owner, true);
                    }
                }                
                // Every skill joins the chain named by its model's concludeSkillId.
                int comboSkillId = es.modelData.concludeSkillId;
                if (!comboSkills.ContainsKey(comboSkillId))
                {
                    comboSkills[comboSkillId] = new List<EngienSkill>();
                }
                comboSkills[comboSkillId].Add(es);
            }
            foreach (var sill in skills.Values)
            {
                int concludeSkillId = sill.modelData.concludeSkillId;
                // A chain whose conclude skill is not among this hero's skills is dropped; this
                // lets the range loop below index skills by every remaining chain key.
                if (!skills.ContainsKey(concludeSkillId))
                {
                    comboSkills.Remove(concludeSkillId);
                    continue;
                }
                if (orderConcludeSkillId.Contains(concludeSkillId))
                { continue; }

                // The chain id is inserted before the first listed chain whose weight is lower
                // than this skill's weight. For example, listed weights 5 and 2 with a new weight
                // of 3 give index 1, while a tie or the lowest weight appends.
                int insertId = -1;
                for (int i = 0; i < orderConcludeSkillId.Count; i++)
                {                    
                    if (sill.Weight > skills[orderConcludeSkillId[i]].Weight)
                    { insertId = i; break; }
                }
                if (insertId != -1)
                { orderConcludeSkillId.Insert(insertId, concludeSkillId); }
                else
                {
                    orderConcludeSkillId.Add(concludeSkillId);
                }
            }

            // Both bounds start at 5, so the minimum never exceeds 5 and the maximum never falls
            // below it. Conclude ranges of 3 and 8 give 3 and 8, while ranges that are all 6 give
            // 5 and 6.
            minSkillRange = 5;
            maxSkillRange = 5;
            foreach (var comboSkill in comboSkills)
            {
                if (comboSkill.Value.Count > 1)
                {
                    comboSkill.Value.Sort(SortComboSkill);
                }
                // Passive chains and kind 0 chains are still sorted but are left out of the range.
                if (skills[comboSkill.Key].modelData.kind == (int)CysaVel.SkillKindEnum.PassiveSkill || skills[comboSkill.Key].modelData.kind == 0)
                {
                    continue;
                }
                if (skills[comboSkill.Key].modelData.releaseRange < minSkillRange)
                {
                    minSkillRange = (float)skills[comboSkill.Key].modelData.releaseRange;
                }
                if (skills[comboSkill.Key].modelData.releaseRange > maxSkillRange)
                {
                    maxSkillRange = (float)skills[comboSkill.Key].modelData.releaseRange;
                }
            }

            clickedSkillId = -1;
            pressedSkillId = -1;
        }

        public void SimpleUpdateData(Dictionary<int, InputData.InputSkillData> concludeSkillData)
        {
            // Each skill gets the entry for its chain's conclude id, so every step of a chain
            // receives the same data.
            if (concludeSkillData == null) return;
            foreach (var sill in skills.Values)
            {
                if (concludeSkillData.ContainsKey(sill.modelData.concludeSkillId))
                {
                    sill.SimpleUpdateData(concludeSkillData[sill.modelData.concludeSkillId]);
                }
            }
        }

        public bool CouldUseSkill(EngienSkill useSkill)
        {
            // With no slot data any skill may be used; otherwise the skill's chain must sit in a
            // slot.
            if (usedSkillPos.Count == 0)
            { return true; }
            if (usedSkillPos.Contains(useSkill.modelData.concludeSkillId))
            { return true; }
            return false;
        }

        public void RefreshSkillPos(Dictionary<int, int> skillPos)
        {
            // Null keeps the current slots; otherwise both collections are replaced with fresh
            // copies, so later changes to the caller's dictionary do not reach them.
            if (skillPos != null)
            {
                SkillPos = new Dictionary<int, int>();
                usedSkillPos = new List<int>();
                foreach (var key in skillPos)
                {
                    SkillPos[key.Key] = key.Value;
                }
                usedSkillPos.AddRange(skillPos.Values);
            }
        }

        public void RefreshSkillData(Dictionary<int, int> skillLevs)
        {
            foreach (var skill in skills.Values)
            {
                // A skill whose chain is listed is woken if unused and then moved to the new level
                // by the difference. For example, level 2 with a listed 5 calls LevelUp(3), and a
                // lower listed level passes a negative amount.
                if (skillLevs.ContainsKey(skill.modelData.concludeSkillId))
                {
                    if (skill.unUse)
                    {
                        skill.unUse = false;
                        skill.Ready();
                    }
                    if (skill.level != skillLevs[skill.modelData.concludeSkillId])
                    {
                        skill.LevelUp(skillLevs[skill.modelData.concludeSkillId] - skill.level);
                    }
                }
            }
        }

        private int SortComboSkill(EngienSkill one, EngienSkill two)
        {
            // Sorts by ascending comboSeq, so a step's list index is its comboSeq minus one when
            // the sequence runs 1, 2, 3 without gaps.
            return one.modelData.comboSeq.CompareTo(two.modelData.comboSeq);
        }

        public void AddTeamMemberSkillParam()
        {
            foreach (var es in skills.Values)
            { RefrectionUtil.AddDictParam(es.modelData, es.addParams); }
        }

        public void DesTeamMemberSkillParam()
        {
            foreach (var es in skills.Values)
            { RefrectionUtil.DesDictParam(es.modelData, es.addParams); }
        }

        public void Ready()
        {
            clickedSkillId = -1;
            pressedSkillId = -1;
            currentSkill = null;
            foreach (var sill in skills.Values)
            {
                // currentSkill becomes the first used skill in dictionary enumeration order.
                if (!sill.unUse)
                {
                    sill.Ready();
                    if (currentSkill == null)
                    { currentSkill = sill; }
                }
            }
            autoComboSkillIndex.Clear();
            // Each chain's auto combo index starts at the chain length, for example 3 for a
            // three-step chain.
            foreach (int id in comboSkills.Keys)
            {
                autoComboSkillIndex[id] = comboSkills[id].Count;
            }
        }


        public void OrderUpdate()
        {
        }

        public void Clear()
        {
            foreach (var sill in skills.Values)
            {
                if (!sill.unUse)
                {
                    sill.Clear();
                }
            }
        }

        public EngienSkill GetNextComboSkill(EngienSkill searchCurrentSkill)
        {
            // A passive skill is its own next step.
            if (searchCurrentSkill.modelData.kind == (int)CysaVel.SkillKindEnum.PassiveSkill)
            {
                return searchCurrentSkill;
            }
            else
            {
                // comboSeq works as a one-based position: the last step wraps to index 0, and any
                // other step returns index comboSeq, which is the next step. In a chain of 3, seq
                // 1 gives seq 2 and seq 3 gives seq 1.
                if (searchCurrentSkill.modelData.comboSeq == comboSkills[searchCurrentSkill.modelData.concludeSkillId].Count)
                {
                    return comboSkills[searchCurrentSkill.modelData.concludeSkillId][0];
                }
                else
                {
                    return comboSkills[searchCurrentSkill.modelData.concludeSkillId][searchCurrentSkill.modelData.comboSeq];
                }
            }
        }

        public bool IsSkillSkilling()
        {
            // Only skills inside combo chains are checked, so skills from dropped chains or from
            // AddRemoteSkill are not seen.
            foreach (var skilllist in comboSkills.Values)
            {
                foreach (var skill in skilllist)
                {
                    if (skill.skilling)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public double GetComboSkillCostMala(int concludeSkillID)
        {
            // Only active skills cost anything. The cost is the sum of mpChange over every step of
            // the chain; for example, steps of 10, 20 and 30 give 60.
            if (skills[concludeSkillID].modelData.kind != (int)CysaVel.SkillKindEnum.ActiveSkill)
            {
                return 0;
            }
            if(!comboSkills.ContainsKey(concludeSkillID))
            {
                return 0;
            }
            double ret = 0;
            for (int i = 0; i < comboSkills[concludeSkillID].Count; i++)
            {
                ret += comboSkills[concludeSkillID][i].modelData.mpChange;
            }
            return ret;
        }

        public static void AddRemoteSkill(EngineHero eh, DictHeroSkill.Model hs)
        {
            EngienSkill es = null;
            // Type 1 makes a RemoteProjectSkill and any other type makes a RemoteSkill. The skill
            // is initialised without input data and is added only to skills, not to a chain or to
            // the weight order.
            if(hs.type == 1)
            {//子弹
                es = new RemoteProjectSkill();
            }else{//忍者动物
                es = new RemoteSkill();
            }
            es.InitData(hs.id, null, eh, false);
            eh.heroSkillManager.skills[hs.id] = es;
        }
    }
}
