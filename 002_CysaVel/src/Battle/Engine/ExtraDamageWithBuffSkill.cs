/*
 * Makes a continuously detecting skill deal more damage to targets that carry a listed buff.
 * ExportDamage reads the buff IDs and the bonus ratio from the cast. It hooks OnPostDamageHandler
 * onto the target only for the duration of the base damage export, then unhooks it, so the bonus
 * touches only damage produced by this call. LoadBuffer is left empty, so the cast's buffers are
 * never loaded onto targets; the first one only supplies the bonus value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle.Engine
{
    // 带有某个状态进行额外伤害的技能
    public class ExtraDamageWithBuffSkill : KeepDetectSkill
    {
        // foe extra damage
        public double extraDamagePercent;
        public List<int> extraDamageBuffIDs = new List<int>();
        #region construction and deconstruction

        public ExtraDamageWithBuffSkill()
        {
        }

        public override void InitData(int skillId, Battle.Engine.InputData.InputSkillData skillData, EngineHero owner, bool locked, double val = -1, bool fromServer = false)
        {
            base.InitData(skillId, skillData, owner, locked, -1, false);
        }

        #endregion

        protected override void LoadBuffer(SkillCast sr, List<EngineBuff> baseBuffers, EngineHero target, List<bool> hit, ref EngineExportOnceData onceData)
        {
            // no bufffer
        }
        protected override void ExportDamage(SkillCast boc, EngineHero target, double extraSkillAvPercent, double extraSkillAv, AttackType attackType, ref EngineExportOnceData onceData, Vector3 effectPos)
        {
            extraDamageBuffIDs = boc.modelData.extraDamageBuffID;
            // Bonus ratio is the first buffer's value at this skill's level, so the cast needs at
            // least one buffer.
            extraDamagePercent = boc.buffers[0].GetLevelVal(level);
            target.onPostDamageHandler += new EngineHero.OnDamage(OnPostDamageHandler);
            base.ExportDamage(boc, target, extraSkillAvPercent, extraSkillAv, attackType, ref onceData, effectPos);
            target.onPostDamageHandler -= new EngineHero.OnDamage(OnPostDamageHandler);
        }

        private void OnPostDamageHandler(EngineExportOnceData onceData, ExportValue hp)
        {
            // Bonus applies if the target has at least one layer of any listed buff; with an empty
            // ID list it never applies. Example: a ratio of 0.2 turns 100 damage into 120.
            bool valid = false;
            foreach (int id in extraDamageBuffIDs)
            {
                if (hp.target.heroBuffManager.GetCurBuffLayerNum(id) > 0)
                {
                    valid = true;
                    break;
                }
            }
            if (valid)
            {
                hp.value *= (1 + extraDamagePercent);
            }
        }
    }
}
