/*
 * Moves heroes into or out of battle according to BattleActive: 0 means leave, and any other value
 * means enter. sub_type chooses the heroes: those bound to the owning copy-enemy unit, the main
 * player hero, or the main player's other team members. Each hero passes through ActiveHero or
 * UnActiveHero to OnEnterBattle or OnLeaveBattle. An unlisted sub_type changes nothing, and the
 * action always completes immediately.
 */
namespace Battle.Engine {
    using UnityEngine;
    using System;
    using CysaVel;

    public class EngineExeEnemyBattleActive : EngineExeAction {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            int battleActive = int.Parse(vals["BattleActive"]);
            bool b = (battleActive == 0) ? false : true;
            switch (sub_type) {
                case "copy_enemy_battle": {
                    // Any exception in this branch is swallowed, such as a failed cast when the
                    // step's unit is not a copy-enemy unit. The heroes after the point of failure
                    // are then left unchanged, with no log.
                    try {
                        EngineCopyEnemyExeUnit unit = (EngineCopyEnemyExeUnit)engineStep.owner.unit;
                        foreach (var hero in unit.bindHeros) {
                            if (hero == null) {
                                continue;
                            }
                            if (b) {
                                ActiveHero(hero);
                            } else {
                                UnActiveHero(hero);
                            }
                        }
                    }
                    catch (Exception) {
                    }
                    break;
                }
                case "main_hero_battle": {
                    if (b) {
                        ActiveHero(SceneManager.Instance.m_battleEngine.mainPlayerHero);
                    } else {
                        UnActiveHero(SceneManager.Instance.m_battleEngine.mainPlayerHero);
                    }
                    break;
                }
                case "pve_member_battle": {
                    var team = SceneManager.Instance.m_battleEngine.mainPlayerHero.player;
                    foreach (var member in team.heros) {
                        // The main hero is excluded because main_hero_battle handles it on its
                        // own.
                        if (member.guid == SceneManager.Instance.m_battleEngine.mainPlayerHero.guid) {
                            continue;
                        }
                        if (b) {
                            ActiveHero(member);
                        } else {
                            UnActiveHero(member);
                        }
                    }
                    break;
                }
            }

            
            return true;
        }

	    private void ActiveHero(EngineHero hero) {
            hero.OnEnterBattle();
        }

        private void UnActiveHero(EngineHero hero) {
            hero.OnLeaveBattle();
        }
    }
}
