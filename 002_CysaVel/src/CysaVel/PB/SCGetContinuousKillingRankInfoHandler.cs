/*
 * Declares an Ipacket subclass with only an empty public constructor.
 */
namespace CysaVel.PB
{
    public class SCGetContinuousKillingRankInfoHandler : Ipacket
	{
        
	    #region

        public SCGetContinuousKillingRankInfoHandler()
		{
		}
       
	    #endregion
	}
}
