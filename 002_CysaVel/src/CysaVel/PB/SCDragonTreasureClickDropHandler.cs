/*
 * Casts the packet to SCDragonTreasureClickDrop, passes it to
 * DragonTreasureManager.Instance.RecvDragonTreasureClickDrop, and then returns the base Execute
 * result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureClickDropHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureClickDropHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureClickDrop sCDragonTreasureClickDrop = ipacket as SCDragonTreasureClickDrop;
			DragonTreasureManager.Instance.RecvDragonTreasureClickDrop(sCDragonTreasureClickDrop);
			return base.Execute(ipacket);
		}
	}
}
