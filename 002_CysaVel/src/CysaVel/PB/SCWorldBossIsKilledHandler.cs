/*
 * Reloads WorldBossManager from the packet's data when it is present. Null data leaves the manager
 * unchanged, and the base Execute is called in both cases.
 */
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.PB
{
	public class SCWorldBossIsKilledHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldBossIsKilled scWorldBossIsKilled = ipacket as SCWorldBossIsKilled;
            if (scWorldBossIsKilled.data != null)
            {
                WorldBossManager.Instance.InitData(scWorldBossIsKilled.data);
            }
            return base.Execute(ipacket);            
        }
	}
}
