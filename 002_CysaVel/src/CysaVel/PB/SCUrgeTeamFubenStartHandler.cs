/*
 * Passes each received packet to the static s_callback when one is set, and always returns 0.
 */
using CysaVel.PB;

namespace CysaVel.PB
{
	public class SCUrgeTeamFubenStartHandler : Ipacket
	{
        public static Void_Object s_callback;
        public override uint Execute(object ipacket)
		{
            if (s_callback != null) {
                s_callback(ipacket);
            }
			return 0u;
		}
	}
}
