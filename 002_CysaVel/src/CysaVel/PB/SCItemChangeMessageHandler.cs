/*
 * Sends one item-change packet to UserManager, TipRedManager and TalismanManager in that order,
 * then returns 0; the direct cast throws on a packet of another type.
 */
namespace CysaVel.PB {
	public class  SCItemChangeMessageHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCItemChangeMessage p = (SCItemChangeMessage)(ipacket);
			UserManager.Instance.SyncItemChange(p.itemChange);
			TipRedManager.Instance.ItemChangeToUpdate(p);
			TalismanManager.Instance.SyncPlayerTalisman(p.itemChange);
			return 0;
		}
	}
}
