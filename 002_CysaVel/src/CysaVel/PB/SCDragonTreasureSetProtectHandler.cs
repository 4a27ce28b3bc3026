/*
 * Casts the packet to SCDragonTreasureSetProtect, passes it to
 * DragonTreasureManager.Instance.RecvDragonTreasureSetProtect, and then returns the base Execute
 * result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureSetProtectHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureSetProtectHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureSetProtect ipac = ipacket as SCDragonTreasureSetProtect;
			DragonTreasureManager.Instance.RecvDragonTreasureSetProtect(ipac);

			return base.Execute(ipacket);
		}
	}
}
