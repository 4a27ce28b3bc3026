/*
 * Forwards the nearby-player list to TeamManager.RecvPlayerNearbyList, then returns the result of
 * Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamInvitePlayerNearbyHandler : Ipacket
    {
        public SCTeamInvitePlayerNearbyHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamInvitePlayerNearby recInfo = ipacket as SCTeamInvitePlayerNearby;

            TeamManager.Instance.RecvPlayerNearbyList( recInfo );
            
            return base.Execute( ipacket );
        }

    }
}
