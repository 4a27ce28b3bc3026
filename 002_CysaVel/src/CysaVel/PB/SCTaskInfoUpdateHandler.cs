/*
 * Forwards the task info update to TaskManager.OnTaskInfoUpdate and returns 0, without calling
 * base Execute.
 */
using System;
using CysaVel.UI;
namespace CysaVel.PB
{   
    public class SCTaskInfoUpdateHandler : Ipacket
    {
        public SCTaskInfoUpdateHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCTaskInfoUpdate recivedInfo = ipacket as SCTaskInfoUpdate;
            TaskManager.Instance().OnTaskInfoUpdate(recivedInfo);
            return 0;
        }

    }
}
