/*
 * Passes the scene player-operate message, as-cast, to the net receive manager's
 * OnSCScenePlayerOperate and returns 0.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCScenePlayerOperateHandler : Ipacket
    {
        public SCScenePlayerOperateHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
			SceneManager.Instance.m_netReceiveManger.OnSCScenePlayerOperate(ipacket as SCScenePlayerOperate);
         
            return 0;
        }

    }
}
