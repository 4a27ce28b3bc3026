/*
 * Ignores the message contents, calls TeamManager.SendGetTeamChange, then returns the result of
 * the base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamChangeRequestHandler : Ipacket
    {
        public SCTeamChangeRequestHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            TeamManager.Instance.SendGetTeamChange();
            
         
            return base.Execute( ipacket );
        }

    }
}
