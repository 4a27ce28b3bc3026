/*
 * Scene event tagged SceneEvent_GrowToLogic_SkillPoschange that carries a heroid and an int-to-int
 * dictionary, allUsingSkill, which is null until assigned.
 */
using System.Collections.Generic;

namespace CysaVel
{
    /**
     * 客户端场景通知逻辑层请求用拖动选中技能
     * */
    public class SceneEvent_GrowToLogic_SkillPoschange : SceneEvent
    {
        public int heroid;
        public Dictionary<int, int> allUsingSkill;

        public SceneEvent_GrowToLogic_SkillPoschange()
            : base(Type.SceneEvent_GrowToLogic_SkillPoschange)
        {

        }
    }
}
