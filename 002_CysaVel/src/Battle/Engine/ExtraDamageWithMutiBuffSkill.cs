/*
 * Same scheme as the single-buff skill, but the damage bonus requires the target to hold every
 * listed buff rather than any one of them. ExportDamage takes the bonus ratio from the first
 * buffer at the skill's level and the buff IDs from the cast's model. It subscribes the handler to
 * the target only around the base damage export, so other damage is unaffected. LoadBuffer is
 * empty, so buffers are not loaded onto targets.
 */
using UnityEngine;
using System.Collections.Generic;
// 英雄必须带有所有的buff才会触发

namespace Battle.Engine
{
    public class ExtraDamageWithMutiBuffSkill : KeepDetectSkill
    {

        // foe extra damage
        public double extraDamagePercent;
        public List<int> extraDamageBuffIDs = new List<int>();

        #region construction and deconstruction

        public ExtraDamageWithMutiBuffSkill()
        {
        }

        public override void InitData(int skillId, Battle.Engine.InputData.InputSkillData skillData, EngineHero owner, bool locked, double val = -1, bool fromServer = false)
        {
            base.InitData(skillId, skillData, owner, locked, -1, false);
            
        }

        #endregion

        protected override void LoadBuffer(SkillCast sr, List<EngineBuff> baseBuffers, EngineHero target, List<bool> hit, ref EngineExportOnceData onceData)
        {
            // no buffer
        }

        protected override void ExportDamage(SkillCast boc, EngineHero target, double extraSkillAvPercent, double extraSkillAv, AttackType attackType, ref EngineExportOnceData onceData, Vector3 effectPos)
        {
            extraDamagePercent = boc.buffers[0].GetLevelVal(level);
            extraDamageBuffIDs = boc.modelData.extraDamageBuffID;
            target.onPostDamageHandler += new EngineHero.OnDamage(OnPostDamageHandler);
            base.ExportDamage(boc, target, extraSkillAvPercent, extraSkillAv, attackType, ref onceData, effectPos);
            // Removing a freshly created delegate works because delegates compare equal by target
            // object and method.
            target.onPostDamageHandler -= new EngineHero.OnDamage(OnPostDamageHandler);
        }

        private void OnPostDamageHandler(EngineExportOnceData onceData, ExportValue hp)
        {
            // Starts true and fails on the first buff with zero layers, so an empty ID list always
            // grants the bonus. Example: with IDs 5 and 7, a target holding only 5 gets no bonus.
            bool valid = true;
            foreach (int id in extraDamageBuffIDs)
            {
                if (hp.target.heroBuffManager.GetCurBuffLayerNum(id) <= 0)
                {
                    valid = false;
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
