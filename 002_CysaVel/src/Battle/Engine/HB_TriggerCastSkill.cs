/*
 * Forces a cast, through PassitiveCastSkill, of the skill held in the public skill field, which
 * OnStart reads, so it has to be assigned before the start. The behaviour finishes when the
 * current skill stops skilling, and OnFinish sends one more End move event.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 触发强制投放技能
    public class HB_TriggerCastSkill : HeroBehaviour
    {
        public EngienSkill skill;
        public override bool Check()
        {
            if (Active)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            // 停止移动数据上报
            owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
            owner.PassitiveCastSkill(skill);
        }

        public override void OrderUpdate()
        {
            if (!owner.heroSkillManager.currentSkill.skilling)
            {
                WillFinish = true;
                return;
            }
        }

        public override void OnFinish()
        {
            owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
            base.OnFinish();
        }
    }
}
