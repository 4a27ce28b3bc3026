/*
 * Passes the raw, uncast packet to TeamFubenInviteMgr.OnReceiveInvite and returns 0.
 */
using System;   
namespace CysaVel.PB
{   
    public class SCTeamInvitationHandler : Ipacket
    {
        public SCTeamInvitationHandler()
        {
        }
        public override uint Execute(Object ipacket) 
        {
            TeamFubenInviteMgr.Inst.OnReceiveInvite(ipacket);
            return 0;
        }


    }
}
