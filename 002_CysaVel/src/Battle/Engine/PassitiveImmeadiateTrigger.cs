/*
 * Schedules a zero-delay time event in Ready whose callback fires the trigger without trigger
 * data. Clear deletes that event through the same time event manager.
 */
using Battle.Engine;

namespace Battle.Engine
{
    public class PassitiveImmeadiateTrigger : PassitiveTrigger
    {
        protected TimeEnentHandler timeEvent;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            timeEvent = owner.manager.timeEventManager.CreateEvent(Cast, 0);
        }
        void Cast()
        {
            Trigger();
        }

        public override void Clear()
        {
            owner.manager.timeEventManager.Delete(timeEvent);
            base.Clear();
        }


    }
}
