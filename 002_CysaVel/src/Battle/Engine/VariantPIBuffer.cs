/*
 * Re-applies the property influence on a repeating timed event, like MultiPIBuffer, but counts
 * down the count field itself and has no separate stop flag. EndEffect deletes the pending event
 * before the base removal.
 */
namespace Battle.Engine
{
    public class VariantPIBuffer : PropertyInfluenceBuffer
    {
        public TimeEnentHandler multiEvent;
        public double space;
        public int count;

        public override void InitData(EngineManager manager, int buffId, int level)
        {
            base.InitData(manager, buffId, level);
            space = modelData.space;
            // count is decremented in place by InfluenceAll, so it is reset only when InitData
            // runs again.
            count = modelData.count;
        }
        protected override void BeginEffect()
        {
            multiEvent = manager.timeEventManager.CreateEvent(InfluenceAll, space);
            base.BeginEffect();
        }

        protected void InfluenceAll()
        {
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
            InfluenceCharactor(Inf, ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            // Example with count 2: the first timed run leaves 1 and reschedules, and the second
            // leaves 0 and stops. That gives two timed applications plus the immediate one from
            // base.BeginEffect.
            if (--count > 0)
            {
                multiEvent = manager.timeEventManager.CreateEvent(InfluenceAll, space);
            }
        }

        protected override void EndEffect(ref EngineExportOnceData onceData)
        {
            if (multiEvent != null)
            {
                manager.timeEventManager.Delete(multiEvent);
            }
            base.EndEffect(ref onceData);
        }
    }
}
