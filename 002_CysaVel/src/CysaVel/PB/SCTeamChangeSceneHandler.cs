/*
 * Forwards the team scene change to TeamManager.RecvTeamChangeScene, then returns the result of
 * Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCTeamChangeSceneHandler : Ipacket
    {
        public SCTeamChangeSceneHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTeamChangeScene recInfo = ipacket as SCTeamChangeScene;
   
            TeamManager.Instance.RecvTeamChangeScene(recInfo);
         
            
            return base.Execute( ipacket );
        }

    }
}
