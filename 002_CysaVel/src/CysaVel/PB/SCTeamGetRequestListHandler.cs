/*
 * Forwards the team request list to TeamManager.RecvRequestList, then returns the result of
 * Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamGetRequestListHandler : Ipacket
    {
        public SCTeamGetRequestListHandler()
        {
        }

        public override uint Execute( Object ipacket )
        {
            SCTeamGetRequestList recInfo = ipacket as SCTeamGetRequestList;


            TeamManager.Instance.RecvRequestList(recInfo);
            
            return base.Execute( ipacket );
        }

    }
}
