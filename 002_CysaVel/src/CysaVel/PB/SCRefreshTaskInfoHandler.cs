/*
 * Forwards the refreshed task data to TaskManager.OnReceiveFreshRemoteTask and returns 0, without
 * calling base Execute.
 */
using System;
using CysaVel.UI;
namespace CysaVel.PB
{   
    public class SCRefreshTaskInfoHandler : Ipacket
    {
        public SCRefreshTaskInfoHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCRefreshTaskInfo recivedInfo = ipacket as SCRefreshTaskInfo;
            TaskManager.Instance().OnReceiveFreshRemoteTask(recivedInfo);
            
            return 0;
        }
    }
}
