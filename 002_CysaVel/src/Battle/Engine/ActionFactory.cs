/*
 * Turns an action type string into a fresh instance of the matching engine or guide action class.
 * The string is matched exactly and is case-sensitive, so a key must be written exactly as it
 * appears here, spelling included. Any string that matches no case, including the empty string,
 * falls through to a plain EngineExeAction instead of null.
 */
namespace Battle.Engine
{
    public class ActionFactory
    {
        /// <summary>
        /// Each call builds a new object, so two trigger steps with the same type never share
        /// action state. Because matching is exact, "Fuben_Tips" or "fuben_tips " (with a trailing
        /// space) reaches the default branch.
        /// </summary>
        public static EngineExeAction GetAction(string type, string sub_type = "")
        {
            switch (type)
            {
                case "fuben_tips":
                    return new EngineExeCopyFubenTips();
                case "running_battle":
                    return new EngineExeRunningBattle();
                case "show_copy_stroy":
                    return new EngineExeCopyStory();
                case "show_team_hero_anim":
                    return new EngineExeCopyTeamHeroAnim();
                case "exchange_group":
                    return new EngineExchangeGroup();
                case "change_camera":
                    return new EngineExeChangeCamera();
                case "born_order_enemy":
                    return new EngineExeOrderCopyEnemyBorn();
                case "role_play_anim":
                    return new EngineRolePlayAnim();
                case "ai_active":
                    return new EngineExeAIActive();
                case "model_active":
                    return new EngineExeModelActive();
                case "actor_move":
                    return new EngineExeActorMove();
                case "play_sound":
                    return new EngineExePlaySound();
                case "show_ui_page":
                    return new EngineExeShowUIPage();
                case "ui_widget_ctrl":
                    return new EngineExeUIWidgetCtrl();
                case "all_action_finish":
                    return new EngineExeAllFinish();
                case "open_obstable":
                    return new EngineExeObstacleAction();
                case "battle_active":
                    return new EngineExeEnemyBattleActive();
                case "exchange_copy_order":
                    return new EngineExchangeCurrentCopyOrder();
                case "scene_go_ctrl":
                    return new EngineExeSceneGoCtrl();
                case "battle_pause":
                    return new EngineExeBattlePauseCtrl();
                case "actor_entry":
                    return new EngineExeActorEntry();
                case "effect_skill_unlock":
                    return new EngineExeEffectSkillUnlock();
                case "teach_step_change":
                    return new EngineTeachStepChange();
                case "main_hero_follow":
                    return new EngineExeMainFollow();
                // From "dianji_yemian_anniu" down to "guidenextStepAction", the keys create
                // guide-step actions (a class with Guide in its name). "delay_time" in that range
                // maps to TimeDelayGuideAction.
                case "bossShowAndLeaveBattleAndHideEffect":
                    return new BossShowAndLeaveBattleAndHideEffect();
                case "dianji_yemian_anniu":
                    return new GuideAnniuButtonAction();
                case "dianji_yemian_anniu_path":
                    return new GuideAnniuButtonPathAction();
                case "dakai_zhuye_shangmian_caidan":
                    return new GuideOpenTopMenuAction();
                case "dakai_zhuye_youshang_caidan":
                    return new GuideToggleRightUpMenuAction();
                case "guanbi_guide_yemian":
                    return new GuideCloseGuideUIAction();
                case "delay_time":
                    return new TimeDelayGuideAction();
                case "obstruct_box":
                    return new GuideObstructAction();
                case "set_page_data":
                    return new GuideSetUIDataAction();
                case "open_page_state_word":
                    return new GuideOpenPageStateAction();
                case "dakai_page":
                    return new GuideOpenPageAction();
                case "open_notice":
                    return new GuideOpenNoticeAction();
                case "free_guide":
                    return new GuideOpenPageFreeAction();
                case "blackAni":
                    return new GuideBlackAniAction();
                case "guidenextStepAction":
                    return new GuideNextStepPageAction();
                // "empty_action" has its own class, separate from the default base instance that
                // unknown strings receive.
                case "empty_action":
                    return new EngineExeEmptyAction();
                // Unknown types get a base EngineExeAction rather than null, so callers can use
                // the result without a null check.
                default:
                    return new EngineExeAction();
            }
        }
    }
}
