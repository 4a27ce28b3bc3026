/*
 * Scene event tagged SceneEvent_GrowTogic_OfficeChange that carries the old and new office ids,
 * both -1 until the sender sets them.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /***
     * 官衔改变
     * */
    public class SceneEvent_GrowTogic_OfficeChange : SceneEvent
    {
        public int oldOfficeId = -1;
        public int newOfficeId = -1;
        public SceneEvent_GrowTogic_OfficeChange()
            : base(Type.SceneEvent_GrowTogic_OfficeChange)
        { }
    }
}
