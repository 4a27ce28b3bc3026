/*
 * Passes the team player-operate message, as-cast, to the net receive manager's
 * OnSCTeamPlayerOperate and returns 0.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamPlayerOperateHandler : Ipacket
    {
        public SCTeamPlayerOperateHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SceneManager.Instance.m_netReceiveManger.OnSCTeamPlayerOperate(ipacket as SCTeamPlayerOperate);
         

            return 0;
        }

    }
}
