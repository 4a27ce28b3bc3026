/*
 * Casts the packet to SCDragonTreasureActivityBegin, passes it to
 * DragonTreasureManager.Instance.RecvDragonTreasureActivityBegin, and returns the base Execute
 * result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureActivityBeginHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureActivityBeginHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureActivityBegin ipac = ipacket as SCDragonTreasureActivityBegin;
			DragonTreasureManager.Instance.RecvDragonTreasureActivityBegin(ipac);
			
            return base.Execute(ipacket);
		}
	}
}
