/*
 * Passes the uncast packet to the static s_callback when it is assigned and returns 0 without the
 * base Execute; if no callback is set the packet does nothing here.
 */
namespace CysaVel.PB
{
    public class SCGetCountryWarDailyRewardHandler : Ipacket
	{
        public static Void_Object s_callback = null;    
	    #region

        public SCGetCountryWarDailyRewardHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			if (SCGetCountryWarDailyRewardHandler.s_callback != null)
			{
				SCGetCountryWarDailyRewardHandler.s_callback(ipacket);
			}
			return 0u;
		}
	}
}
