/*
 * Scene event tagged SceneEvent_GrowTogic_FOIChange that carries a list of long player ids,
 * created empty when the event is constructed.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 祝福好友改变
     * */
    public class SceneEvent_GrowTogic_FOIChange : SceneEvent
    {
        /**
         * 新好友列表
         * */
        public List<long> newMemberPlayerIDs = new List<long>();
        public SceneEvent_GrowTogic_FOIChange()
            : base(Type.SceneEvent_GrowTogic_FOIChange)
        { }
    }
}
