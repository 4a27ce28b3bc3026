/*
 * Passes the team confirm status to TeamManager.RecvTeamConfirmStatus, then returns the result of
 * Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamConfirmStatusHandler : Ipacket
    {
        public SCTeamConfirmStatusHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamConfirmStatus recInfo = ipacket as SCTeamConfirmStatus;

            
            TeamManager.Instance.RecvTeamConfirmStatus(recInfo);
            
            return base.Execute( ipacket );
        }

    }
}
