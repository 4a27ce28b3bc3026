/*
 * Requests a trigger carrying the dead hero under "deadHero" whenever the owner's onPreDeadHandler
 * fires, with no count. Clear unsubscribes, and the handler also unsubscribes itself once
 * triggerNum is zero or below.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 英雄死亡前触发
    /// </summary>
	public class PassitivePreDeadTrigger:PassitiveTrigger {


        public PassitivePreDeadTrigger()
        {

        }

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            owner.onPreDeadHandler += OnDead;
        }

        public override void Clear()
        {
            owner.onPreDeadHandler -= OnDead;
            base.Clear();
        }

        public void OnDead(EngineHero killer, EngineHero dead)
        {

            Dictionary<string, object> data = new Dictionary<string, object>();
            data["deadHero"] = dead;
            RequestTrigger(data);

            if (skillTalet.triggerNum <= 0)
            {
                owner.onPreDeadHandler -= OnDead;
            }
        }


    }
}
