/*
 * Passes a received team-quit message to TeamManager.OnRecvQuitTeam, then returns whatever
 * Ipacket's base Execute returns.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCQuitSceneTeamHandler : Ipacket
    {
        public SCQuitSceneTeamHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCQuitSceneTeam recInfo = ipacket as SCQuitSceneTeam;      
            TeamManager.Instance.OnRecvQuitTeam( recInfo );      
            return base.Execute( ipacket );
        }

    }
}
