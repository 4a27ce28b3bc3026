/*
 * Scene event tagged SceneEvent_GrowTogic_IsShowRideCustom whose only payload is the isShowCustom
 * flag, false by default.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /****
     * 骑乘宠物自定义是否开放
     */
    public class SceneEvent_GrowTogic_IsShowRideCustom : SceneEvent
    {
        public bool isShowCustom;
        public SceneEvent_GrowTogic_IsShowRideCustom()
            : base(Type.SceneEvent_GrowTogic_IsShowRideCustom)
        {

        }
    }
}
