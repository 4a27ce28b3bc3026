/*
 * Forwards team member positions to WorldMapManager.OnSCTeamPlayersPos, then returns the result of
 * Ipacket's base Execute.
 */
using System;

namespace CysaVel.PB
{   
    public class SCTeamPlayersPosHandler : Ipacket
    {
        public SCTeamPlayersPosHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamPlayersPos recInfo = ipacket as SCTeamPlayersPos;
          
            WorldMapManager.Instance().OnSCTeamPlayersPos( recInfo );
            
            return base.Execute( ipacket );
        }

    }
}
