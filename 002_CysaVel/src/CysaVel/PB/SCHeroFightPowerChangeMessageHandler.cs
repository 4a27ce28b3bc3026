/*
 * Casts the packet directly, so a packet of another type throws, then syncs its hero fight-power
 * values into UserManager and returns 0.
 */
namespace CysaVel.PB {
	public class  SCHeroFightPowerChangeMessageHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCHeroFightPowerChangeMessage p = (SCHeroFightPowerChangeMessage)ipacket;
			UserManager.Instance.SyncHeroFightPower(p.heroFightPowerValues);
			return 0;
		}
	}
}
