/*
 * Relays the packet to the static s_callback when one is set, otherwise ignores it; returns 0.
 */
namespace CysaVel.PB {
	public class  SCLeaveTeamHandler: Ipacket  {				
		public static Void_Object s_callback = null;
		
		public override uint Execute(object ipacket)
		{
			if (null != s_callback)
			{
				s_callback(ipacket);
			}
			return 0;
		}
	}
}
