/*
 * Scene event tagged SceneEvent_GrowTogic_ChongxueSkillChange that carries a heroID and an
 * int-keyed GrowSkillData dictionary created empty. Also defines GrowSkillData, an unlock flag
 * with a level, which starts locked at level 0.
 */
using System.Collections.Generic;
using CysaVel.PB;
using System;
using CysaVel;

namespace CysaVel
{
    /***
    * 虫穴技能改变
    * */
    public class SceneEvent_GrowTogic_ChongxueSkillChange : SceneEvent
    {
        public int heroID;
        public Dictionary<int, GrowSkillData> skills = new Dictionary<int, GrowSkillData>();
        public SceneEvent_GrowTogic_ChongxueSkillChange()
            : base(Type.SceneEvent_GrowTogic_ChongxueSkillChange)
        {

        }
    }

    public class GrowSkillData
    {
        public bool isUnLock = false;
        public int level = 0;
    }
}
