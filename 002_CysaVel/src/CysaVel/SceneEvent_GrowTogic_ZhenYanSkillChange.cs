/*
 * Scene event tagged SceneEvent_GrowTogic_ZhenYanSkillChange that carries an int-keyed
 * GrowSkillData dictionary, created empty when the event is constructed.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 阵眼技能改变
     * */
    public class SceneEvent_GrowTogic_ZhenYanSkillChange : SceneEvent
    {
        public Dictionary<int,GrowSkillData> skills=new Dictionary<int,GrowSkillData>();
        public SceneEvent_GrowTogic_ZhenYanSkillChange()
            : base(Type.SceneEvent_GrowTogic_ZhenYanSkillChange)
        {
        }


    }

}
