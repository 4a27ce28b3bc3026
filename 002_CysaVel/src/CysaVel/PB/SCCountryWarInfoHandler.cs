/*
 * Passes the raw, uncast packet to the static s_callback when one is assigned and returns 0
 * without calling the base Execute; with no callback the packet has no effect here.
 */
namespace CysaVel.PB
{
    public class SCCountryWarInfoHandler : Ipacket
	{
        public static Void_Object s_callback = null;    
	    #region

        public SCCountryWarInfoHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			if (SCCountryWarInfoHandler.s_callback != null)
			{
				SCCountryWarInfoHandler.s_callback(ipacket);
			}
			return 0u;
		}
	}
}
