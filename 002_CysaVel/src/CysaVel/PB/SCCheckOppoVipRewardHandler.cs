/*
 * Declares an Ipacket subclass with only an empty public constructor.
 */
namespace CysaVel.PB
{
    public class SCCheckOppoVipRewardHandler : Ipacket
	{
        
	    #region

        public SCCheckOppoVipRewardHandler()
		{
		}
       
	    #endregion
	}
}
