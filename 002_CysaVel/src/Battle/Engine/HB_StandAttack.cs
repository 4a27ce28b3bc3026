/*
 * Attacks from where the hero stands. Check needs an enemy within the owner's maxSkillRange and a
 * skill that is ready for that enemy's pos. OnStart casts the skill without moving, and
 * OrderUpdate ends the behaviour once the current skill stops skilling.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 攻击附近的玩家
    public class HB_StandAttack : HeroBehaviour
    {
        private EngienSkill requestReadySkill;
        public EngineHero requestReadyHero;
        public override bool Check()
        {
            if (Active)
                return false;
            // The enemy is looked up first so that its pos can be handed to IsAnySkillReady when
            // choosing the skill.
            owner.heroInterface.GetConditionDetectionEnemy(out Vector3 pos, out requestReadyHero, owner.heroSkillManager.maxSkillRange);
            if (requestReadyHero == null)
                return false;
            bool skillReady = false;
            skillReady = owner.IsAnySkillReady(pos, out requestReadySkill);
            if (!skillReady)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            // 停止移动数据上报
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
