/*
 * Maps each ExtraSkillTriggerType to a new passive trigger instance. Several *_RELEASE types build
 * damage triggers, for example NORMAL_SKILL_RELEASE builds PassitiveNormalSkillDamageTrigger. The
 * two ALL_SKILL effect types build the Count variants.
 */
namespace Battle.Engine
{
    public class PassitiveTriggerFactory
    {
        public static PassitiveTrigger CreateTrigger(ExtraSkillTriggerType skillClass)
        {
            switch (skillClass)
            {             
                case ExtraSkillTriggerType.HP:
                    return new PassitiveHpTrigger();               
                case ExtraSkillTriggerType.BE_HIT:
                    return new PassitiveBeHitTrigger();                 
                case ExtraSkillTriggerType.IMMEADITA:
                    return new PassitiveImmeadiateTrigger();         
                case ExtraSkillTriggerType.NORMAL_SKILL_EFFECT:
                    return new PassitiveNormalSkillEffectTrigger();
                case ExtraSkillTriggerType.NORMAL_SKILL_RELEASE:
                    return new PassitiveNormalSkillDamageTrigger();
                case ExtraSkillTriggerType.SKILL_SKILL_EFFECT:
                    return new PassitiveSkillSkillEffectTrigger();            
                case ExtraSkillTriggerType.SKILL_SKILL_RELEASE:
                    return new PassitiveSkillSkillDamageTrigger();    
                // The three UTL cases build counters that fire after a set number of SP-kind skill
                // effect starts, damage exports or effect damage events on UTL_ATTACK.
                case ExtraSkillTriggerType.UTL_SKILL_EFFECT:
                    return new PassitiveUtlSkillEffectTrigger();
                case ExtraSkillTriggerType.UTL_SKILL_RELEASE:
                    return new PassitiveUtlSkilDamageTrigger();
                case ExtraSkillTriggerType.ALL_SKILL_START_EFFECT:
                    return new PassitiveAllSkillStartEffectTriggerCount();
                case ExtraSkillTriggerType.ALL_SKILL_END_EFFECT:
                    return new PassitiveAllSkillEndEffectTriggerCount();
                case ExtraSkillTriggerType.ALL_SKILK_RELEASE:
                    return new PassitiveAllSkillDamageTrigger();
                case ExtraSkillTriggerType.PRE_DEAD:
                    return new PassitivePreDeadTrigger();
                case ExtraSkillTriggerType.POST_DEAD:
                    return new PassitivePostDeadTrigger();     
                // SPESKILL_RELEASE builds PassitiveHeroSkillLastReleaseDamageExportTrigger, and
                // TIME_TRIGGER below builds PassitiveTimeSpaceTrigger.
                case ExtraSkillTriggerType.SPESKILL_RELEASE:
                    return new PassitiveHeroSkillLastReleaseDamageExportTrigger();
                case ExtraSkillTriggerType.SKILLING_BE_HIT:
                    return new PassitiveSkillingBeHitTrigger();
                case ExtraSkillTriggerType.POSITION_RADIUS:
                    return new PassitiveHeroPosRadiuTrigger();                 
                case ExtraSkillTriggerType.ENEMY_HP:
                    return new PassitiveEnemyHpTrigger();
                case ExtraSkillTriggerType.FRIEND_BEHIT:
                    return new PassitiveFriendBeHitTrigger();
                case ExtraSkillTriggerType.FRIEND_DEAD:
                    return new PassitiveFriendPostDeadTrigger();
                case ExtraSkillTriggerType.TIME_TRIGGER:
                    return new PassitiveTimeSpaceTrigger();
                case ExtraSkillTriggerType.NORMAL_SKILL_HIT_EFFECT:
                    return new PassitiveNormalSkillHitEffectTrigger();
                case ExtraSkillTriggerType.SKILL_SKILL_HIT_EFFECT:
                    return new PassitiveSkillSkillHitEffectTrigger();
                case ExtraSkillTriggerType.UTL_SKILL_HIT_EFFECT:
                    return new PassitiveUtlSkillHitEffectTrigger();
                // Unknown types fall through to a plain PassitiveTrigger rather than null, so
                // callers always receive an object.
                default:
                    break;
            }
            return new PassitiveTrigger();
        }
    }
}
