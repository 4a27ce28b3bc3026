/*
 * Scene event tagged SceneEvent_GrowTogic_RideCanUse whose only payload is the isCan flag.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /***
     * 骑乘能否使用改变
     * */

    public class SceneEvent_GrowTogic_RideCanUse : SceneEvent
    {
        public bool isCan;
        public SceneEvent_GrowTogic_RideCanUse()
            : base(Type.SceneEvent_GrowTogic_RideCanUse)
        {

        }

    }
}
