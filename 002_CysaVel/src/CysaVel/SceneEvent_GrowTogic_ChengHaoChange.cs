/*
 * Scene event tagged SceneEvent_GrowTogic_ChengHaoChange that carries the old name plus the new
 * name, level, picture and icon; the string fields are null until set.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 称号改变
     * */
    public class SceneEvent_GrowTogic_ChengHaoChange : SceneEvent
    {
        public string oldChengHaoName;
        public string newChengHaoName;
        public int NewchengHaoLevel;
        public string NewchengHaoPic;
        public string NewchengHaoIcon;

        public SceneEvent_GrowTogic_ChengHaoChange()
            : base(Type.SceneEvent_GrowTogic_ChengHaoChange)
        { }
    }
}
