/*
 * Adds nothing to Ipacket beyond an empty constructor, so inherited members apply.
 */
namespace CysaVel.PB
{
    public class SCGetDaySignHandler : Ipacket
	{
        
	    #region

        public SCGetDaySignHandler()
		{
		}
       
	    #endregion
	}
}
