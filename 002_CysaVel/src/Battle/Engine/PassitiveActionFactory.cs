/*
 * Maps a trigger result type from the tables to the action class that performs it. Each call
 * returns a new instance, so every talent owns its own action state, including added. Any value
 * not listed falls back to a plain PassitiveAction, whose Clear does nothing.
 */
namespace Battle.Engine
{
    public class PassitiveActionFactory
    {
        public static PassitiveAction CreateAction(ExtraTriggerResultType skillClass)
        {
            switch (skillClass)
            {
                case ExtraTriggerResultType.CASTEXTRARELEASE:
                    return new PassitiveReleaseCast();
                case ExtraTriggerResultType.CASTSKIL:
                    return new PassitiveSkillCast();
                case ExtraTriggerResultType.MOVETO_DEAD_AND_SKILL:
                    return new PassitiveMoveDeaderAndSkillCast();
                case ExtraTriggerResultType.MOVETO_ATK_AND_SKILL:
                    return new PassitiveMoveAttackerAndSkillCast();
                case ExtraTriggerResultType.MOVETO_DEF_AND_SKILL:
                    return new PassitiveMoveDefencerAndSkillCast();
                case ExtraTriggerResultType.MOVETO_NEAREST_AND_SKILL:
                    return new PassitiveMoveNearestAndSkillCast();
                // Multiplies the pending damage value carried in the trigger data.
                case ExtraTriggerResultType.EXTRA_DAMAGE:
                    return new PassitiveExtraDamage();
                case ExtraTriggerResultType.MP_DES:
                    return new PassitiveMpDes();
                case ExtraTriggerResultType.CLEAR_OUTOF_CONTROLLER:
                    return new PassitiveClearOutofController();
                case ExtraTriggerResultType.COOL_DOWN_DES:
                    return new PassitiveCoolDownDes();
                case ExtraTriggerResultType.MOVE_BACK:
                    return new PassitiveMoveBack();
                // The three lock-target results only set the owner's ConditionTarget, taking it
                // from a table enemy, a teammate or the attacker.
                case ExtraTriggerResultType.LOCK_TARGET_ENEMY:
                    return new PassitiveLookTargetEnemy();
                case ExtraTriggerResultType.LOCK_TARGET_HERO:
                    return new PassitiveLookTargetHero();
                case ExtraTriggerResultType.EXCHANGE_LOCK_TARGET:
                    return new PassitiveExchangeLookTarget();
                // The ADD results change another skill's casts, buffs, moves or model values;
                // their Clear reverts the change when added is set.
                case ExtraTriggerResultType.ADDBUFF:
                    return new PassitiveAddBuff();
                case ExtraTriggerResultType.ADDRELEASE:
                    return new PassitiveAddRelease();
                case ExtraTriggerResultType.ADD_RELEASE_ARGE:
                    return new PassitiveAddReleaseParams();
                case ExtraTriggerResultType.ADD_BUFF_ARGE:
                    return new PassitiveAddBuffParams();
                case ExtraTriggerResultType.ADD_MOVE_ARGE:
                    return new PassitiveAddMoveParams();
                case ExtraTriggerResultType.ADD_SKILL_ARGE:
                    return new PassitiveAddSkillParams();
                case ExtraTriggerResultType.REPLACERELEASE_SUMMON:
                    return new PassitiveCorrectReleaseSummmonParams();
                default:
                    return new PassitiveAction();
            }
        }
    }
}
