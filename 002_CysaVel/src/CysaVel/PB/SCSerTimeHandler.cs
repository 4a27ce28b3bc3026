/*
 * Passes the server's serverTime value to LoginTcpHandler.SerTimeIsExact, then returns the result
 * of Ipacket's base Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCSerTimeHandler : Ipacket
    {
        public SCSerTimeHandler()
        {
        }

        public override uint Execute(Object ipacket)
        {
            SCSerTime recInfo = ipacket as SCSerTime;
            LoginTcpHandler.SerTimeIsExact(recInfo.serverTime);
            return base.Execute(ipacket);
        }
    }
}
