/*
 * Declares an Ipacket subclass with only an empty public constructor.
 */
namespace CysaVel.PB
{
    public class SCGetFightCapacityActivityInfoHandler : Ipacket
	{
        
	    #region

        public SCGetFightCapacityActivityInfoHandler()
		{
		}
       
	    #endregion
	}
}
