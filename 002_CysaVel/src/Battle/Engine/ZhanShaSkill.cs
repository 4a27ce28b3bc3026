/*
 * Keep-detect skill whose last cast finishes off low-HP targets. On that cast it loads no buffs,
 * reads an HP-ratio threshold from the first buff's level value, and adds the target's current HP
 * to the damage when the ratio is at or below that threshold. Targets with INVICIBLE_ZHANSHA
 * influence take normal damage, and invincible or damage-immune targets get nothing extra.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine.InputData;
namespace Battle.Engine
{
    public class ZhanShaSkill : KeepDetectSkill
    {
        public double zhanShaPercent;
        public override void InitData(int skillId, InputSkillData skillData, EngineHero owner, bool locked, double val = -1, bool fromServer = false)
        {
            // Always passes -1 and false, so the caller's val and fromServer are not used.
            base.InitData(skillId, skillData, owner, locked, -1, false);
        }
        protected override void LoadBuffer(SkillCast sr, List<EngineBuff> baseBuffers, EngineHero target, List<bool> hit,ref EngineExportOnceData onceData)
        {
            if (!sr.IsLastCast)
            {
                base.LoadBuffer(sr, baseBuffers, target, hit ,ref onceData);
            }
        }
        protected override void ExportDamage(SkillCast boc, EngineHero target, double extraSkillAvPercent, double extraSkillAv, AttackType attackType, ref EngineExportOnceData onceData, Vector3 effectPos)
        {
            // Earlier casts, and targets with INVICIBLE_ZHANSHA, go through the normal damage
            // path.
            if (!boc.IsLastCast || target.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.INVICIBLE_ZHANSHA) > 0)
            {
                base.ExportDamage(boc, target, extraSkillAvPercent, extraSkillAv, attackType,ref onceData,effectPos);
                return;
            }           
            zhanShaPercent = boc.buffers[0].GetLevelVal(level);
            // The handler is attached only around this one export and removed right after, so it
            // affects only damage from this call.
            target.onPostDamageHandler += OnPostDamageHandler;
            base.ExportDamage(boc, target, extraSkillAvPercent, extraSkillAv, attackType, ref onceData, effectPos);
            target.onPostDamageHandler -= OnPostDamageHandler;
           
        }
        void OnPostDamageHandler(EngineExportOnceData onceData, ExportValue hp)
        {
            // For example, 300 HP left of 1000 gives 0.3; with zhanShaPercent 0.3, the damage
            // value grows by 300.
            double left = hp.target.heroAttribtueManager.hp / hp.target.heroAttribtueManager.maxHp.value;
            if (left <= zhanShaPercent)
            {
                if (hp.target.heroAttribtueManager.Invince || hp.target.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE_DAMAGE)>0)
                    return;                
                hp.value += hp.target.heroAttribtueManager.hp;
            }
        }    
    }
}
