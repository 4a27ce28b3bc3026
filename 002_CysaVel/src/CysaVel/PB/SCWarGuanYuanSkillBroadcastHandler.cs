/*
 * Finds the casting player in the battle engine by the broadcast's guid and plays the skill's
 * effects on the view actor of that player's first hero. This is skipped when there is no battle
 * engine or the guid matches no player. Ends with the base Execute.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;
using Battle.Engine;
using UnityEngine;

namespace CysaVel.PB
{
    public class SCWarGuanYuanSkillBroadcastHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWarGuanYuanSkillBroadcast broadcast = ipacket as SCWarGuanYuanSkillBroadcast;
            if (SceneManager.Instance.m_battleEngine != null) {
                EnginePlayer e=SceneManager.Instance.m_battleEngine.GetPlayerByGuid(broadcast.skillOperation.guid);
                if (e!=null) {
                    ViewActor v=SceneManager.Instance.m_battleView.GetSceneObjCtrl(e.heros[0].guid);
                    v.OnCreateSkillEffects(broadcast.skillOperation.skillId,0);
                }
            }

            return base.Execute(ipacket);
        }
	}
}
