/*
 * Scene event tagged SceneEvent_GrowTogic_SkillChange that carries a heroid and an int-to-int
 * skills dictionary, which is null until the sender assigns one.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;
using CysaVel;

namespace CysaVel
{
    /**
     * 场景通知技能改变
     * */
    public class SceneEvent_GrowTogic_SkillChange : SceneEvent
    {
        public int heroid;
        public Dictionary<int,int> skills;
        public SceneEvent_GrowTogic_SkillChange()
            :base(Type.SceneEvent_GrowTogic_SkillChange)
        {

        }
    }

}
