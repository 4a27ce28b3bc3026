/*
 * Scene event tagged SceneEvent_GrowTogic_XinjueSkillChange that carries only an int-to-int skills
 * dictionary, created empty when the event is constructed; it has no hero id field.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel
{
    /***
     * 心决技能改变
     * */
    public class SceneEvent_GrowTogic_XinjueSkillChange : SceneEvent
    {
        public Dictionary<int,int > skills=new Dictionary<int,int >();
        public SceneEvent_GrowTogic_XinjueSkillChange()
            : base(Type.SceneEvent_GrowTogic_XinjueSkillChange)
        {

        }
    }
}
