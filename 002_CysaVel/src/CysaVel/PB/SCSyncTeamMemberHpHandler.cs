/*
 * Passes the team member HP sync to TeamManager.RecvTeamMemberHp, then returns the result of
 * Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCSyncTeamMemberHpHandler : Ipacket
    {
        public SCSyncTeamMemberHpHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCSyncTeamMemberHp recInfo = ipacket as SCSyncTeamMemberHp;


            TeamManager.Instance.RecvTeamMemberHp( recInfo );
            
            return base.Execute( ipacket );
        }

    }
}
