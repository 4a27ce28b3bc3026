/*
 * Immediate skill that kills its own owner after the base end step and records the death in a
 * once-data entry. When the owner's results come from the server (CaculateFromServer), it does
 * only the base end step.
 */
using UnityEngine;

namespace Battle.Engine
{
    /// <summary>
    /// 直接死亡技能，
    /// 客户端仅作专场处理
    /// </summary>
    public class PreDeadSkill : ImmediateSkill 
    {
        protected override void EndSkill()
        {
            base.EndSkill();
            if (owner.CaculateFromServer)
            {
                return;
            }
            // The entry is created before Dead so Dead can fill it by reference; it is then pushed
            // and saved.
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(this);
            owner.Dead(ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
        }
    }
}
