/*
 * Subscribes to the owner's onPreDeadHandler and requests a trigger with the dead hero under
 * "deadHero" on each call. It detaches itself once triggerNum is zero or below.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 英雄死亡时触发
    /// </summary>
	public class PassitivePostDeadTrigger:PassitiveTrigger {

  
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
