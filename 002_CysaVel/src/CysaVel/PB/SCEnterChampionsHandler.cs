/*
 * Declares an Ipacket subclass with only an empty public constructor.
 */
namespace CysaVel.PB
{
    public class SCEnterChampionsHandler : Ipacket
	{
        
	    #region

        public SCEnterChampionsHandler()
		{
		}
       
	    #endregion
	}
}
