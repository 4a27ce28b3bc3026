/*
 * Passes the SCAnswerKingCall packet to KingCallManager.RecvSCAnswerKingCall, then returns the
 * base Execute result of 1.
 */
namespace CysaVel.PB
{
    public class SCAnswerKingCallHandler : Ipacket
    {
        // Methods
        public SCAnswerKingCallHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCAnswerKingCall call = ipacket as SCAnswerKingCall;
            KingCallManager.Instance.RecvSCAnswerKingCall(call);
            return base.Execute(ipacket);
        }
    }
}
