/*
 * Holds one exchange activity's id, time window and item list, taken from a server
 * SCGetExchangeActivityInfo message by InitData.
 */
using System.Collections.Generic;
using CysaVel.PB;
namespace CysaVel
{
    public class PropsExchangeData
    {
        public string activityId { get; set; }
        public long startTime { get; set; }
        public long endTime { get; set; }
        public List<PB.ExchangeActivityItem> itemList { get; set; }

        public void InitData(SCGetExchangeActivityInfo msg)
        {
            // A null message is logged and returns before any assignment, so every property keeps
            // whatever value it had before the call.
            if (msg == null)
            {
                LogFact.Inst().LogError(string.Format("SCGetExchangeActivityInfo msg from server is null"));
                return;
            }
            itemList = msg.itemList;
            activityId = msg.activityId;
            startTime = msg.startTime;
            endTime = msg.endTime;
        }
    }
}
