/*
 * Scene event tagged SceneEvent_GrowTogic_TeamMemberChange that carries a list of long player ids,
 * created empty when the event is constructed.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel
{
    public class SceneEvent_GrowTogic_TeamMemberChange : SceneEvent
    {
        public System.Collections.Generic.List<long> newMemberPlayerIDs = new System.Collections.Generic.List<long>();
        public SceneEvent_GrowTogic_TeamMemberChange()
            : base(Type.SceneEvent_GrowTogic_TeamMemberChange)
        { }
    }
}
