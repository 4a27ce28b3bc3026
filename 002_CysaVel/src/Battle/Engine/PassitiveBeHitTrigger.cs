/*
 * Requests a trigger after the owner has taken damage a set number of times, read from the
 * "behitCont" value. The attacker and the damaged hero are passed as "AtkHero" and "DefHero", the
 * keys the move-and-cast actions read.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    /// <summary>
    /// 英雄受到伤害一定次数后触发
    /// </summary>
	public class PassitiveBeHitTrigger:PassitiveTrigger {

        /// <summary>
        /// Hits counted since the last firing. It goes back to zero only when the trigger fires.
        /// </summary>
        private int beattackCount;
        int behitCount;
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            behitCount = int.Parse(vals["behitCont"]);
            owner.onPostDamageHandler += SkillHarmHandler;
        }

        public override void Clear()
        {
            owner.onPostDamageHandler -= SkillHarmHandler;
            base.Clear();
        }

        public void SkillHarmHandler(EngineExportOnceData package, ExportValue hp)
        {
            beattackCount++;

            // With behitCont 2, the second, fourth and sixth hits fire.
            if (beattackCount >= behitCount)
            {
                beattackCount = 0;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data["AtkHero"] = package.source;
                data["DefHero"] = hp.target;
                RequestTrigger(data);
            }

            // Detaches from onPostDamageHandler once triggerNum is zero or below, so later hits
            // are not counted.
            if (skillTalet.triggerNum <= 0) {
                owner.onPostDamageHandler -= SkillHarmHandler;
            }
        }

    }


    public class PassitiveEnemyHpTrigger : PassitiveTrigger
    {

        public PassitiveEnemyHpTrigger()
        {

        }
        public override void Ready(OnTrigger triggerFun)
        {
            E_Debug.Error("这个功能没做");
            base.Ready(triggerFun);
        }
    }
}        
