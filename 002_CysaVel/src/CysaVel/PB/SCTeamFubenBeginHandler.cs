/*
 * Starts a team dungeon in a fixed order. SceneManager first enters the scene, then the net
 * receive manager processes the begin message, and finally the battle view's type interface
 * receives it.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamFubenBeginHandler : Ipacket
    {
        public SCTeamFubenBeginHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamFubenBegin recInfo = ipacket as SCTeamFubenBegin;

			SceneManager.Instance.OnScEnterScene();
			SceneManager.Instance.m_netReceiveManger.OnSCTeamFubenBegin(recInfo);
            SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(recInfo);

            return 0;
        }

    }
}
