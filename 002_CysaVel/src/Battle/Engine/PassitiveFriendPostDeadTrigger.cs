/*
 * Listens to the player's hero-death event and requests a trigger with the dead hero under
 * "deadHero" for each teammate that dies, with no count threshold.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 任意一个队友死亡后触发
    /// </summary>
	public class PassitiveFriendPostDeadTrigger:PassitiveTrigger {


        public PassitiveFriendPostDeadTrigger()
        {

        }

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            owner.player.onPostPlayerHeroDead += OnDead;
        }

        public override void Clear()
        {
            owner.player.onPostPlayerHeroDead -= OnDead;
            base.Clear();
        }

        public void OnDead(EngineHero killer, EngineHero dead)
        {

            // The owner's own death is skipped, and this return also skips the self-removal check
            // below.
            if (owner == dead)
            {
                return;
            }
            Dictionary<string, object> data = new Dictionary<string, object>();
            data["deadHero"] = dead;
            RequestTrigger(data);

            if (skillTalet.triggerNum <= 0) {
                owner.player.onPostPlayerHeroDead -= OnDead;
            }
        }
    }
}
