/*
 * Scene event tagged SceneEvent_GrowTogic_VipChange that carries the old and new VIP values as
 * integers.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * VIP改变
     * */
    public class SceneEvent_GrowTogic_VipChange : SceneEvent
    {
        public int oldVip;
        public int newVip;
        public SceneEvent_GrowTogic_VipChange()
            : base(Type.SceneEvent_GrowTogic_VipChange)
        { }
    }
}
