/*
 * Casts whichever skill is ready, then waits for the cast to end. Check picks the skill and a
 * target, OnStart stops movement and casts, and OrderUpdate finishes once the current skill is no
 * longer skilling.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_LoopAttack : HeroBehaviour
    {
        private EngienSkill requestReadySkill;
        public EngineHero requestReadyHero;
        public override bool Check()
        {
            if (Active)
                return false;
            bool skillReady = false;
            skillReady = owner.IsAnySkillReady(Vector3.zero, out requestReadySkill);
            if (!skillReady)
                return false;
            // The result of this search is not checked, so Check passes whenever a skill is ready.
            owner.heroInterface.GetConditionDetectionEnemy(out Vector3 pos, out requestReadyHero, owner.defaultEyeSpace);

            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
            owner.SimpleCastSkill(requestReadySkill, requestReadyHero);
        }

        public override void OrderUpdate()
        {
            if (!owner.heroSkillManager.currentSkill.skilling)
                WillFinish = true;
        }
    }
}
