/*
 * Scene event tagged SceneEvent_GrowTogic_NameChange that carries the old and new names, both
 * defaulting to an empty string rather than null.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /***
     * 玩家名字改变
     * */
    public class SceneEvent_GrowTogic_NameChange : SceneEvent
    {
        public string oldName  = string.Empty;
        public string newName  = string.Empty;
        public SceneEvent_GrowTogic_NameChange()
            : base(Type.SceneEvent_GrowTogic_NameChange)
        { }
    }
}
