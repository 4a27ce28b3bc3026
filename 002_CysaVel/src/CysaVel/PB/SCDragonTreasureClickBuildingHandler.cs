/*
 * Casts the packet to SCDragonTreasureClickBuilding, passes it on to
 * DragonTreasureManager.Instance.RecvDragonTreasureClickBuilding, and then returns the base
 * Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureClickBuildingHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureClickBuildingHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureClickBuilding sCDragonTreasureClickBuilding = ipacket as SCDragonTreasureClickBuilding;
			DragonTreasureManager.Instance.RecvDragonTreasureClickBuilding(sCDragonTreasureClickBuilding);
			return base.Execute(ipacket);
		}
	}
}
