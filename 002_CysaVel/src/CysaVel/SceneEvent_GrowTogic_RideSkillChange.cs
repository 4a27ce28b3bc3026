/*
 * Scene event tagged SceneEvent_GrowTogic_RideSkillChange that carries two int-keyed GrowSkillData
 * dictionaries, norSkills and CusSkills, both created empty when the event is constructed.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     *骑乘技能改变
     * */
    public class SceneEvent_GrowTogic_RideSkillChange : SceneEvent
    {
         
        public Dictionary<int,GrowSkillData> norSkills=new Dictionary<int, GrowSkillData>();
        public Dictionary<int, GrowSkillData> CusSkills = new Dictionary<int, GrowSkillData>(); 
        public SceneEvent_GrowTogic_RideSkillChange()
            : base(Type.SceneEvent_GrowTogic_RideSkillChange)
        {

        }
    }
}
