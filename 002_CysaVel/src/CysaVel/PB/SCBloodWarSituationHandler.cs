/*
 * Relays the raw packet to the static s_callback, shared by every instance, when one is set;
 * otherwise the packet is dropped. The result is 0.
 */
namespace CysaVel.PB
{
    using System.Net.Sockets;

    public class SCBloodWarSituationHandler : Ipacket
    {
        // Fields
        public static Void_Object s_callback;

        // Methods
        public SCBloodWarSituationHandler()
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
