/*
 * Passes each rank push packet to WorldBossManager.WorldBossRankPush, then returns the base
 * Execute result.
 */
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCWorldBossRankSmartHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldBossRankSmart sc = ipacket as SCWorldBossRankSmart;
            WorldBossManager.Instance.WorldBossRankPush(sc);
            return base.Execute(ipacket);   

        }
	}
}
