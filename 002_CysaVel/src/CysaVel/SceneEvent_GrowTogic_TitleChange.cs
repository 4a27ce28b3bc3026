/*
 * Scene event tagged SceneEvent_GrowTogic_TitleChange that carries old and new show flags and
 * title ids; the ids default to -1 and the flags to false.
 */
using CysaVel.PB;
using System;
using CysaVel;

namespace CysaVel
{
    /***
     * 称号改变
     * */
    public class SceneEvent_GrowTogic_TitleChange : SceneEvent
    {
        public bool oldIsShow;
        public bool newIsShow;
        public int oldTleId = -1;
        public int newTitleId = -1;
        public SceneEvent_GrowTogic_TitleChange()
            : base(Type.SceneEvent_GrowTogic_TitleChange)
        { }
    }
}
