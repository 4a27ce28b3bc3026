/*
 * Holds one server snapshot of the count activity: its id, start and end times, and item list.
 * InitData copies these from an SCGetCountActivityInfo message.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel;

namespace CysaVel
{
    public class StatisticalActivitiesData
    {
        public string activityId { get; set; }
        public long startTime { get; set; }
        public long endTime { get; set; }
        public List<ActivityItem> itemList { get; set; }

        public void InitData(SCGetCountActivityInfo msg)
        {
            // A null message only logs an error, so any values from an earlier call stay in place.
            if (msg == null)
            {
                LogFact.Inst().LogError(string.Format("SCGetTotalLoginActivityInfo msg from server is null"));
                return;
            }

            itemList = msg.itemList;
            activityId = msg.activityId;
            startTime = msg.startTime;
            endTime = msg.endTime;
        }     
    }
}
