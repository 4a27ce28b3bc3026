/*
 * This property buff applies its influence repeatedly. base.BeginEffect applies it once at once,
 * and a timed event re-applies it every `space`, rescheduling itself after each run. currentCount
 * counts the timed runs down from `count` and is reset on each BeginEffect. EndEffect deletes the
 * pending event and sets isOver before the base removal undoes the accumulated total.
 */
namespace Battle.Engine
{
    public class MultiPIBuffer : PropertyInfluenceBuffer
    {
        public TimeEnentHandler multiEvent;
        public double space;
        public double count;
        public double currentCount;
        public bool isOver;

        public override void InitData(EngineManager manager, int buffId, int level)
        {
            base.InitData(manager, buffId, level);
            space = modelData.space;
            count = modelData.count;
        }

        protected override void BeginEffect()
        {
            // Only one timed event is pending at a time, because each run of InfluenceAll
            // schedules the next one.
            multiEvent = manager.timeEventManager.CreateEvent(InfluenceAll, space);
            currentCount = count;
            isOver = false;
            base.BeginEffect();
        }

        protected void InfluenceAll()
        {
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
            InfluenceCharactor(Inf, ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            // Example with count 3: the timed runs leave 2, then 1, then 0, so three timed
            // applications happen on top of the immediate one.
            if (--currentCount > 0)
            {
                if (isOver == false)
                {
                    multiEvent = manager.timeEventManager.CreateEvent(InfluenceAll, space);
                }
            }
        }

        protected override void EndEffect(ref EngineExportOnceData onceData)
        {
            if (multiEvent != null)
            {
                manager.timeEventManager.Delete(multiEvent);
            }
            // isOver stops an InfluenceAll that runs after EndEffect from scheduling another
            // event.
            isOver = true;
            base.EndEffect(ref onceData);
        }
    }
}
