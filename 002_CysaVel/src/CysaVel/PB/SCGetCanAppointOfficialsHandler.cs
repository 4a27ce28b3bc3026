/*
 * Empty Ipacket subclass that overrides nothing, so calls to Execute reach Ipacket's version.
 */
namespace CysaVel.PB
{
    public class SCGetCanAppointOfficialsHandler : Ipacket
	{
        
	    #region

        public SCGetCanAppointOfficialsHandler()
		{
		}
       
	    #endregion
	}
}
