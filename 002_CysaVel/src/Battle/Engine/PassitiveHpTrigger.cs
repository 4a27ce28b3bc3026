using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 英雄受到伤害后血量比例不高于指定值时触发
    /// </summary>
	public class PassitiveHpTrigger:PassitiveTrigger {

        private float lastHPPercent;
        public double hpRadio;
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            // Parsed as a fractional value such as "0.3"; it is compared against a 0 to 1 HP
            // fraction.
            hpRadio = double.Parse(vals["hp"]);
            lastHPPercent = 1f;
            owner.onPostDamageHandler += SkillHarmHandler;
        }

        public override void Clear()
        {
            owner.onPostDamageHandler -= SkillHarmHandler;
            base.Clear();
        }

        public void SkillHarmHandler(EngineExportOnceData onceData, ExportValue hp)
        {

            // Current HP as a fraction of max; 300/1000 gives 0.3.
            float currentPercent = (float)(owner.heroAttribtueManager.hp / owner.heroAttribtueManager.maxHp.value);

            // Fires only when crossing the line: now at or below it, and the previous fraction was
            // above it.
            if (currentPercent <= hpRadio && lastHPPercent > hpRadio)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["AtkHero"] = onceData.source;
                data["DefHero"] = hp.target;
                RequestTrigger(data);
            }

            // Stored after the check, so the next hit compares against this hit's value.
            lastHPPercent = currentPercent;

            if (skillTalet.triggerNum <= 0) {
                owner.onPostDamageHandler -= SkillHarmHandler;
            }
        }

    }


        
}
