/*
 * Casts the packet directly, so a packet of another type throws, syncs its power change into
 * UserManager, and returns 0.
 */
namespace CysaVel.PB {
	public class  SCPowerChangeMessageHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCPowerChangeMessage p = (SCPowerChangeMessage)(ipacket);
			UserManager.Instance.SyncPlayerPower(p.powerChange);
			return 0;
		}
	}
}
