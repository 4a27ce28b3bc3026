/*
 * Empty Ipacket subclass that overrides nothing, so calls to Execute reach Ipacket's version.
 */
namespace CysaVel.PB
{
    public class SCEndBiographiesBattleHandler : Ipacket
	{
        
	    #region

        public SCEndBiographiesBattleHandler()
		{
		}
       
	    #endregion
	}
}
