/*
 * Forwards the received SCRecvKingCall to KingCallManager.OnRecvKingsCall, then returns the result
 * of Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCRecvKingCallHandler : Ipacket
    {
        public SCRecvKingCallHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCRecvKingCall recInfo = ipacket as SCRecvKingCall;
			KingCallManager.Instance.OnRecvKingsCall(recInfo);
         
            return base.Execute( ipacket );
        }

    }
}
