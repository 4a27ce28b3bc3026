/*
 * Scene event with no data fields whose type tag is SEvet_QieCuo_RedPoint.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 切磋红点
     * */
    public class SceneEvent_QieCuo_RedPoint : SceneEvent
    {
        public SceneEvent_QieCuo_RedPoint()
            : base(Type.SEvet_QieCuo_RedPoint)
        { }
    }
}
