/*
 * Hands the team dungeon wave info to TeamFubenWaveManager.ReceiveNet and returns 0, without
 * calling base Execute.
 */
using System;
namespace CysaVel.PB
{   
    public class SCTeamFubenWaveInfoHandler : Ipacket
    {
        public SCTeamFubenWaveInfoHandler()
        {
        }
        public override uint Execute(Object ipacket)
        {
            SCTeamFubenWaveInfo recInfo = ipacket as SCTeamFubenWaveInfo;
            TeamFubenWaveManager.Instance.ReceiveNet(recInfo);
            return 0;
        }


    }
}
