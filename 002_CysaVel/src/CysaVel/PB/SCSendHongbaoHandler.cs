/*
 * Hands the received SCSendHongbao to ChatManager.OnCreateHongbaoRecv, then returns the result of
 * Ipacket's base Execute.
 */
using System;

namespace CysaVel.PB
{   
    public class SCSendHongbaoHandler : Ipacket
    {
        public SCSendHongbaoHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCSendHongbao recInfo = ipacket as SCSendHongbao;
			ChatManager.Instance.OnCreateHongbaoRecv(recInfo);
            return base.Execute( ipacket );
        }

    }
}
