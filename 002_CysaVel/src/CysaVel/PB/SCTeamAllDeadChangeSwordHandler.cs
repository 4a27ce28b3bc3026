/*
 * For each player guid in the message, finds the view actor of that player's first hero and plays
 * the team-dead effect on it. Guids with no matching player are skipped.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamAllDeadChangeSwordHandler : Ipacket
    {
        public SCTeamAllDeadChangeSwordHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamAllDeadChangeSword sCTeamAllDeadChangeSword = ipacket as SCTeamAllDeadChangeSword;


			foreach ( long playerGuid in sCTeamAllDeadChangeSword.playerGuid )
			{
				Battle.Engine.EnginePlayer  enginePlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(playerGuid);

				if (enginePlayer != null )
				{
					// heros[0] is read without checking the count, so every player found here must
					// have at least one hero.
					Battle.ViewActor viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(enginePlayer.heros[0].guid);
					if (viewActor != null && SceneManager.Instance.m_battleView != null)
					{
						SceneManager.Instance.m_battleView.m_BattleEffectManager.TeamDead(viewActor);
					}
				}
			}

			return 0;
        }

    }
}
