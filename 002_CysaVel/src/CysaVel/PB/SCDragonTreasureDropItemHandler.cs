/*
 * Casts the packet to SCDragonTreasureDropItem, passes it to
 * DragonTreasureManager.Instance.DragonTreasureDropShow, and then returns whatever the base
 * Execute returns.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureDropItemHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureDropItemHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureDropItem sCDragonTreasureDropItem = ipacket as SCDragonTreasureDropItem;
			DragonTreasureManager.Instance.DragonTreasureDropShow(sCDragonTreasureDropItem);
			return base.Execute(ipacket);
		}
	}
}
