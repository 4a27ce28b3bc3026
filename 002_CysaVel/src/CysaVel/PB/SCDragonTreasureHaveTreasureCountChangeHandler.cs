/*
 * Passes the packet, cast to SCDragonTreasureHaveTreasureCountChange, to
 * DragonTreasureManager.Instance.RecvTreasureCountChange and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureHaveTreasureCountChangeHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureHaveTreasureCountChangeHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			DragonTreasureManager.Instance.RecvTreasureCountChange(ipacket as SCDragonTreasureHaveTreasureCountChange);
			
			return base.Execute(ipacket);
		}
	}
}
