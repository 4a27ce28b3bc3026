/*
 * Scene event tagged SceneEvent_GrowTogic_EquipChange that carries old and new equipment ids
 * together with a heroid.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 装备改变
     * */
    public class SceneEvent_GrowTogic_EquipChange : SceneEvent
    {
        public int oldEquipId;
        public int newEquipId;
        public int heroid;
        public SceneEvent_GrowTogic_EquipChange()
            : base(Type.SceneEvent_GrowTogic_EquipChange)
        { }
    }
}
