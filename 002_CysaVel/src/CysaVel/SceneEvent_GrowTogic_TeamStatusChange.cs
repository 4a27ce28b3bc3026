/*
 * Scene event with no data fields, tagged SceneEvent_GrowTogic_TeamStatusChange, so only the type
 * tag carries meaning.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /***
     * 组队状态标志
     * */
    public class SceneEvent_GrowTogic_TeamStatusChange : SceneEvent
    {
        public SceneEvent_GrowTogic_TeamStatusChange()
            : base(Type.SceneEvent_GrowTogic_TeamStatusChange)
        { }
    }
}
