/*
 * Forwards the scene team-info change to TeamManager.OnTeamInfoChangeRecv, then returns the result
 * of Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCSceneTeamInfoChangeHandler : Ipacket
    {
        public SCSceneTeamInfoChangeHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCSceneTeamInfoChange recInfo = ipacket as SCSceneTeamInfoChange;
      
       
            TeamManager.Instance.OnTeamInfoChangeRecv( recInfo );
            
            return base.Execute( ipacket );
        }

    }
}
