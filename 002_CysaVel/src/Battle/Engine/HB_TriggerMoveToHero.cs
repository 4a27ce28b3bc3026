/*
 * Moves the hero to a given hero: OnStart copies targetHero into owner.ConditionTarget, and
 * OrderUpdate paths toward that hero's current position each tick. The run ends when the target
 * becomes invalid, when the gap reported by GetDistance drops below 0.01, or when PathToPosition
 * reports arrival. OnFinish then stops movement.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 触发移动到某个英雄
    public class HB_TriggerMoveToHero : HeroBehaviour
    {
        public EngineHero targetHero;
        public override bool Check()
        {
            if (Active)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ConditionTarget = targetHero;
            owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
        }

        public override void OrderUpdate()
        {
            if (owner.ConditionTarget.IsInValid)
            {
                WillFinish = true;
                return;
            }
            double sqrtDistToPoint;
            // The owner's and the target's radius values are passed along with their positions,
            // and a result under 0.01 counts as arrived.
            CommonUtil.GetDistance(owner.LocalPosition, owner.radius, owner.ConditionTarget.LocalPosition, owner.ConditionTarget.radius, out sqrtDistToPoint);
            if (sqrtDistToPoint < 0.01f)
            {
                WillFinish = true;
                return;
            }

            if (owner.PathToPosition(owner.ConditionTarget.LocalPosition, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime))
            {
                WillFinish = true;
                return;
            }
        }

        public override void OnFinish()
        {
            // 停止移动数据上报
            owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
            base.OnFinish();
        }
    }
}
