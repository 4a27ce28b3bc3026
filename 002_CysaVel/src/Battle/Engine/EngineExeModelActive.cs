/*
 * Shows or hides view models according to ModelActive: 0 hides, and any other value shows.
 * sub_type chooses the targets: the owning copy-enemy unit's bound heroes, the player's view, or
 * the player's other team members. An unlisted sub_type changes nothing, and the action always
 * completes immediately.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExeModelActive : EngineExeAction {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            var modelActive = int.Parse(vals["ModelActive"]); 
            bool b = (modelActive == 0)? false : true;
            switch (sub_type) {
                case "copy_enemy_model": {
                    // Any exception here, such as the cast failing or a null entry in bindHeros,
                    // is swallowed. The loop ends early and the remaining heroes keep their
                    // current visibility.
                    try {
                        EngineCopyEnemyExeUnit unit = (EngineCopyEnemyExeUnit)engineStep.owner.unit;
                        foreach (var hero in unit.bindHeros) {
                            var view = SceneManager.Instance.m_battleView.GetSceneObjCtrl(hero.guid);
                            if(view == null)
                            {
                                continue;
                            }
                            
                                if (b) {
                                    view.Show();
                                } else {
                                    view.Hide();
                                }
                        }
                    }
                    catch (System.Exception) {
                    }
                    break;
                }
                case "main_hero_model": {
                    var view = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                    if (b) {
                        view.Show();
                    } else {
                        view.Hide();
                    }
                    break;
                }
                case "pve_member_model": {
                    var team = SceneManager.Instance.m_battleEngine.mainPlayerHero.player;
                    foreach (var member in team.heros) {
                        // The main hero is skipped because main_hero_model controls the player's
                        // view separately.
                        if (member.guid == SceneManager.Instance.m_battleEngine.mainPlayerHero.guid) {
                            continue;
                        }
                        // As in the copy-enemy case, a missing view is skipped here.
                        var view = SceneManager.Instance.m_battleView.GetSceneObjCtrl(member.guid);
                        if (view == null) {
                            continue;
                        }
                        if (b) {
                            view.Show();
                        } else {
                            view.Hide();
                        }
                    }
                    break;
                }
            }


            return true;
        }
    }
}
