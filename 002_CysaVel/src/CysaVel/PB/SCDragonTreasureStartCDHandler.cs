/*
 * Casts the packet to SCDragonTreasureStartCD, passes it to
 * DragonTreasureManager.Instance.RecvDragonTreasureStartCD, and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureStartCDHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureStartCDHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureStartCD ipac = ipacket as SCDragonTreasureStartCD;
			DragonTreasureManager.Instance.RecvDragonTreasureStartCD(ipac);
			
            return base.Execute(ipacket);
		}
	}
}
