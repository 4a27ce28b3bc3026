/*
 * Client copy of the cumulative-login activity reply. InitData takes the id, time window and item
 * list from the message.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class CumulativeLoginData
    {
        public string activityId { get; set; }
        public long startTime { get; set; }
        public long endTime { get; set; }
        public List<ActivityItem> itemList { get;set; }

        public void InitData(CysaVel.PB.SCGetTotalLoginActivityInfo msg)
        {
            // A null message is only logged, and all earlier values stay as they were.
            if (msg == null)
            {
                LogFact.Inst().LogError(string.Format("SCGetTotalLoginActivityInfo msg from server is null"));
                return;
            }
            // The list is taken by reference, not rebuilt into new objects the way ConsumeData
            // does.
            itemList = msg.itemList ;
            activityId = msg.activityId;
            startTime = msg.startTime;
            endTime = msg.endTime;
        }
    }
}
