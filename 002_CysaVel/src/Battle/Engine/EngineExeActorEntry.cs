/*
 * Plays the entry (born) switch on the player's view actor when mainOrMember is 0, or on every
 * other hero of the main player's team when it is 1. Any other value does nothing and still
 * completes.
 */
namespace Battle.Engine {
    using UnityEngine;

    /// <summary>
    /// 角色入场 view
    /// </summary>
    public class EngineExeActorEntry : EngineExeAction {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            //父：mainOrMember :0-主角，1-伙伴
            int mainOrMember = int.Parse(vals["mainOrMember"]);
            if (mainOrMember == 0) {
                ViewActor viewActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                viewActor.OnSwitchBron();
            }
            else if (mainOrMember == 1) {
                var team = SceneManager.Instance.m_battleEngine.mainPlayerHero.player;
                foreach (var member in team.heros) {
                    // The main hero is skipped by guid because its entry belongs to the
                    // mainOrMember 0 branch.
                    bool b = (member.guid == SceneManager.Instance.m_battleEngine.mainPlayerHero.guid);
                    if (b) {
                        continue;
                    }
                    ViewActor viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(member.guid);
                    viewActor.OnSwitchBron();
                }
            }
            return true;
        }
    }
}
