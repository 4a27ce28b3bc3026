/*
 * Passes the packet, cast to SCGetDragonTreasureInfo, to
 * DragonTreasureManager.Instance.RecvGetDragonTreasureInfo and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCGetDragonTreasureInfoHandler : Ipacket
	{
        
	    #region

        public SCGetDragonTreasureInfoHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			DragonTreasureManager.Instance.RecvGetDragonTreasureInfo(ipacket as SCGetDragonTreasureInfo);
			
            return base.Execute(ipacket);
		}
	}
}
