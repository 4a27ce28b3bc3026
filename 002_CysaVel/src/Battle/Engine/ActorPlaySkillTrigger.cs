/*
 * Fires once when the logic layer starts a given skill on a given actor. Ready subscribes to
 * start-skill scene events. Each event's hero guid and skill id are compared with the actor
 * resolved from vals["actor_id"] and with vals["skill_id"]. The first match unregisters the
 * handler and calls Trigger. Clear removes the subscription for steps that end without a match.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    /// <summary>
    /// 角色释放技能
    /// </summary>
    public class ActorPlaySkillTrigger : EngineExeTrigger
    {
        public ActorPlaySkillTrigger()
        {
        }

        public override void Ready(BaseTrigger.OnTrigger triggerFun)
        {
            base.Ready(triggerFun);

            //获取场景中角色
            CysaVel.SceneEventManager.Register(CysaVel.SceneEvent.Type.Battle_LogicToScene_StartSkill, OnPlaySkill);
        }

        public override void Clear()
        {
            CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.Battle_LogicToScene_StartSkill, OnPlaySkill);
            base.Clear();
        }

        public void OnPlaySkill(object msg)
        {
            CysaVel.SceneEvent_Battle_LogicToScene_StartSkill cmd = msg as CysaVel.SceneEvent_Battle_LogicToScene_StartSkill;

            // Both ids are parsed again on every event, so a non-numeric value throws from
            // int.Parse each time an event arrives.
            int id = int.Parse(vals["actor_id"]);
            int skillId = int.Parse(vals["skill_id"]);

            ViewActor actor = GetViewActor(id);
            // 通过guid断定市是同一个角色
            if (actor != null && cmd.heroGUID == actor.instHeroData.guid && cmd.skillId == skillId)
            {
                    //角色切换到该状态，触发
                    SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, OnPlaySkill);
                    Trigger();
            }
        }
    }
}
