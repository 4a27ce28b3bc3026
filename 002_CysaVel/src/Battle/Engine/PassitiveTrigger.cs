/*
 * Base for passive triggers bound to a hero skill talent. InitData must run before Ready because
 * owner is read through skillTalet. RequestTrigger stores the event data before notifying
 * OnPostTrigger listeners with this trigger.
 */
using Battle.Engine;
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{

    public class PassitiveTrigger : BaseTrigger
    {
		public HeroSkillTalet skillTalet
		{
			get;
			protected set;
		}
		public EngineHero owner
		{
			get {
				return skillTalet.owner ;
			}
		}

        public Dictionary<string, object> triggerData {
            get;
            protected set;
        }
        public void InitData(List<string> paramsVals,HeroSkillTalet talet) {
            Init(paramsVals);
            skillTalet = talet;
        }


        public void RequestTrigger(Dictionary<string, object> triggerData) {

            this.triggerData = triggerData;
            Trigger();

        }

        public override void Trigger()
        {
            // triggered is set before the listeners run, so listeners called from here already
            // read it as true. With no listener attached, only the flag changes.
            triggered = true;
            if (OnPostTrigger != null)
            {
                OnPostTrigger(this);
            }
        }

        public virtual void OrderUpdate() { 
        
        }

    }
}
