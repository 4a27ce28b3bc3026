/*
 * Fires the trigger repeatedly on a timer. Ready schedules the first call after "startTime", and
 * each call reschedules itself after "spaceTime" while triggerNum stays above zero. Clear deletes
 * any event handles it holds.
 */
using Battle.Engine;
namespace Battle.Engine{

	public class PassitiveTimeSpaceTrigger : PassitiveTrigger
    {

        public TimeEnentHandler startTimeHandler, timeSpaceHandler;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            startTimeHandler = owner.manager.timeEventManager.CreateEvent(Cast,double.Parse(vals["startTime"]));
        }
        void Cast()
        {
            Trigger();
            //循环触发
            
            if (skillTalet.triggerNum > 0) {
				// Each cycle overwrites timeSpaceHandler, so Clear deletes only the most recently
				// scheduled repeat.
				timeSpaceHandler = owner.manager.timeEventManager.CreateEvent(Cast, double.Parse(vals["spaceTime"]));
            }

           
        }

        public override void Clear()
        {
            if (startTimeHandler != null) {
                owner.manager.timeEventManager.Delete(startTimeHandler);
            }
            if (timeSpaceHandler != null)
            {
                owner.manager.timeEventManager.Delete(timeSpaceHandler);
            }

            base.Clear();
        }


    }
}
