/*
 * Enters the team battle for the packet's copyId through TeamManager first. Only then does it pass
 * the packet to the static s_callback, if one is set. The result is 0.
 */
namespace CysaVel.PB
{
    using System.Net.Sockets;

    public class SCCaptainTryBeginHandler : Ipacket
    {
        // Fields
        public static Void_Object s_callback;

        // Methods
        public SCCaptainTryBeginHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCCaptainTryBegin begin = ipacket as SCCaptainTryBegin;
            TeamManager.Instance.IntoTeamBattle(begin.copyId);
            if (s_callback != null)
            {
                s_callback(ipacket);
            }
            return 0;
        }
    }
}
