/*
 * While active, this buff hooks the holder's outgoing-damage event and scales the damage it deals.
 * The handler is subscribed in BeginEffect and removed in EndEffect.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HandleExportDamageBuffer : EngineBuff
    {
        protected override void BeginEffect()
        {
            target.onPostExportDamageHandler += BeExportDamageHandler;
            base.BeginEffect();
        }

        public void BeExportDamageHandler(EngineExportOnceData onceData,ExportValue ev)
        {
            // The level value is read again on every hit. DAMAGE_STRENTH with a value of 0.2 turns
            // 100 into 120; any other type leaves ev unchanged.
            double dTemp = GetLevelVal(level);
            BufferInfluenceType bIType = Inf.type;

            switch(bIType)
            {
            case BufferInfluenceType.DAMAGE_STRENTH: //增伤buff
                ev.value *= 1 + dTemp;
                break;
            }
        }

        protected override void EndEffect(ref EngineExportOnceData onceData)
        {
            target.onPostExportDamageHandler -= BeExportDamageHandler;
            base.EndEffect(ref onceData);
        }
    }
}
