/*
 * Scene event tagged SceneEvent_GrowTogic_RideQultiyChange; its qulityId is internal, so only code
 * in the same assembly can set it.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 骑乘体品质改变
     * */
    public class SceneEvent_GrowTogic_RideQultiyChange : SceneEvent
    {
        internal int qulityId;
        public SceneEvent_GrowTogic_RideQultiyChange()
            : base(Type.SceneEvent_GrowTogic_RideQultiyChange)
        {

        }
    }
}
