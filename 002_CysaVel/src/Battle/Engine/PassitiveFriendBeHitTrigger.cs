/*
 * Counts damage taken by the owner's teammates, reported through the player's
 * onPostExportPlayerHeroDamage event. It requests a trigger with "AtkHero" and "DefHero" every
 * behitCont such hits.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 队友受到伤害一定次数后触发
    /// </summary>
    public class PassitiveFriendBeHitTrigger:PassitiveTrigger {

        private int beattackCount;
        int behitCount;
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            behitCount = int.Parse(vals["behitCont"]);
            owner.player.onPostExportPlayerHeroDamage += SkillHarmHandler;
        }

        public override void Clear()
        {
            owner.player.onPostExportPlayerHeroDamage -= SkillHarmHandler;
            base.Clear();
        }

        public void SkillHarmHandler(EngineHero source,EngineHero target)
        {

            // Damage to the owner itself returns before the triggerNum check, so it neither counts
            // nor detaches the handler.
            if (owner == target) {
                return;
            }
            beattackCount++;

            if (beattackCount >= behitCount)
            {

                beattackCount = 0;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data["AtkHero"] = source;
                data["DefHero"] = target;
                RequestTrigger(data);
            }

            if (skillTalet.triggerNum <= 0) {
                owner.player.onPostExportPlayerHeroDamage -= SkillHarmHandler;
            }
        }
    }
}
