/*
 * Relays the raw packet to the static s_callback, shared by every instance of this handler, when
 * it is set; with no callback the packet is ignored. The result is 0.
 */
namespace CysaVel.PB
{
    using System.Net.Sockets;

    public class SCBuyTeamFubenRewardTimesHandler : Ipacket
    {
        // Fields
        public static Void_Object s_callback;

        // Methods
        public SCBuyTeamFubenRewardTimesHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            if (s_callback != null)
            {
                s_callback(ipacket);
            }
            return 0;
        }
    }
}
