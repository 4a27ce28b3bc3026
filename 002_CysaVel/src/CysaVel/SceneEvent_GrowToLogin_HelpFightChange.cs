/*
 * Scene event tagged SceneEvent_GrowTogic_HelpFightChange whose only payload is one herdID
 * integer.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 助战改变
     * */
    public class SceneEvent_GrowToLogin_HelpFightChange : SceneEvent{
        public int herdID;
        public SceneEvent_GrowToLogin_HelpFightChange() : base(Type.SceneEvent_GrowTogic_HelpFightChange) { }
    }
}
