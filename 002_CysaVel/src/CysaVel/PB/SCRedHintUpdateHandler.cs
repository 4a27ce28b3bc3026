/*
 * Hands the red-hint update to TipRedManager and returns 0 directly, without calling the base
 * Execute.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCRedHintUpdateHandler : Ipacket
    {
        public SCRedHintUpdateHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCRedHintUpdate recInfo = ipacket as SCRedHintUpdate;
            TipRedManager.Instance.ReceviedTipRedUpdateMsg(recInfo);            
            return 0;
        }

    }
}
