/*
 * Removes every stun buff from the owner when triggered. The removals are recorded in one
 * once-data entry, which is created and pushed only when at least one stun was found.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveClearOutofController:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            List<EngineBuff> clears = new List<EngineBuff>();
            foreach (var buff in owner.heroBuffManager.buffers)
            {
                if (buff.type == BufferInfluenceType.STUN)
                {
                    clears.Add(buff);
                }
            }
            // Stuns are gathered first so that the foreach over buffers has ended before any
            // UnLoadBuff call.
            if (clears.Count > 0)
            {
                EngineExportOnceData onceData = owner.manager.engineOnceDataUtil.CreateOnceData(skillTalet.ownerSkill);
                foreach (var item in clears)
                {
                    owner.heroBuffManager.UnLoadBuff(item, ref onceData);
                }
                owner.manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            }
            return true;
        }
    }
}
