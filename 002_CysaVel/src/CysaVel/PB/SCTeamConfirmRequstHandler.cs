/*
 * Passes the team confirm request to TeamManager.RecvTeamConfirmRequest, then returns the result
 * of Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamConfirmRequstHandler : Ipacket
    {
        public SCTeamConfirmRequstHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamConfirmRequst recInfo = ipacket as SCTeamConfirmRequst;
           


            TeamManager.Instance.RecvTeamConfirmRequest( recInfo );
            
            return base.Execute( ipacket );
        }

    }
}
