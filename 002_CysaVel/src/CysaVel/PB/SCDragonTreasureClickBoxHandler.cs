/*
 * Hands the packet, cast to SCDragonTreasureClickBox, to
 * DragonTreasureManager.Instance.RecvDragonTreasureClickBox and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureClickBoxHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureClickBoxHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCDragonTreasureClickBox ipac = ipacket as SCDragonTreasureClickBox;
			DragonTreasureManager.Instance.RecvDragonTreasureClickBox(ipac);
			return base.Execute(ipacket);
		}
	}
}
