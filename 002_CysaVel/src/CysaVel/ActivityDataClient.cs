/*
 * Keeps the client's list of activities received from the server, with a red-dot (tip) flag for
 * each, and pushes a summary of those flags to TipRedManager. InitData rebuilds everything from an
 * SCActivityList. UpdateRedState and SetRedState change the flags of activities that are already
 * known. After each of the three, the summary is recomputed and TipRedManager is asked to refresh
 * its activity state. The list and the dictionary hold the same ActivityInfoClient objects, so a
 * flag changed through the dictionary also shows through activityInfo. Before InitData the
 * dictionary is null, and every query or update returns without effect.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class ActivityDataClient
    {
        /// <summary>
        /// Same objects as activityDict, in message order; replaced by a new list on every
        /// InitData.
        /// </summary>
        public List<ActivityInfoClient> activityInfo { get; set; }
        
        /// <summary>
        /// Keyed by activityType and built only by InitData, so it is null until the first message
        /// arrives.
        /// </summary>
        private Dictionary<int, ActivityInfoClient> activityDict { get; set; }

        public void InitData(SCActivityList msg)
        {
            activityInfo = new List<ActivityInfoClient>();
            activityDict = new Dictionary<int, ActivityInfoClient>();

            // activityType must be unique within the message, because Dictionary.Add throws on a
            // repeated key.
            for (int i = 0; i != msg.activityInfo.Count; ++i)
            {
                ActivityInfoClient info = new ActivityInfoClient();
                activityInfo.Add(info);
                info.InitData(msg.activityInfo[i]);
                activityDict.Add(info.activityType, info);
            }
            UpdateActivtyRedTip();
            TipRedManager.Instance.DoUpdateActivityState();
        }

        /// <summary>
        /// False both before InitData and for a type that isn't in the dictionary.
        /// </summary>
        public bool IsHaveRedState(int activityType)
        {
            if (null == activityDict)
            {
                return false;
            }

            return activityDict.ContainsKey(activityType) && activityDict[activityType].isHaveTipRed;
        }

        public void UpdateRedState(List<ActivityRedTipInfo> list)
        {
            if (null == activityDict)
            {
                return;
            }
            // Entries for unknown types are ignored, and the summary is recomputed even if nothing
            // matched.
            for (int i = 0; i < list.Count; i++)
            {
                int type = list[i].activityType;
                if (activityDict.ContainsKey(type))
                {
                    activityDict[type].isHaveTipRed = list[i].isHaveTipRed;
                }
            }
            UpdateActivtyRedTip();
            TipRedManager.Instance.DoUpdateActivityState();
        }

        public void SetRedState(int type, bool isHaveRedTip)
        {
            if (null == activityDict)
            {
                return;
            }
            if (activityDict.ContainsKey(type))
            {
                activityDict[type].isHaveTipRed = isHaveRedTip;
            }
            UpdateActivtyRedTip();
            TipRedManager.Instance.DoUpdateActivityState();
        }

        private void UpdateActivtyRedTip()
        {
            if (null == activityDict)
            {
                return;
            }
            // The activity tip shows when at least one activity is flagged; for example, flags
            // false, true, false give Show. The entry whose activityType is 3 also sets the
            // month-sign tip from its own flag; with no such entry, that tip is left untouched.
            bool tempHave = false;
            foreach (ActivityInfoClient info in activityDict.Values)
            {
                if(info.isHaveTipRed)
                {
                    tempHave = true;
                }
                if (info.activityType == 3)
                {
                    TipRedManager.Instance.SetMonthSignState(info.isHaveTipRed ? TipRedState.Show : TipRedState.Hide);
                }
            }
            TipRedManager.Instance.SetActivityState(tempHave ? TipRedState.Show : TipRedState.Hide);
        }
    }

    public class ActivityInfoClient
    {
        public string activityId { get; set; }
        public int activityType { get; set; }
        public bool is_show { get; set; }
        public bool isSwitch { get; set; }
        public long startTime { get; set; }
        public long end_time { get; set; }
        public bool isHaveTipRed { get; set; }

        public void InitData(ActivityInfo info)
        {
            activityId = info.activityId;
            activityType = info.activityType;
            is_show = info.is_show;
            startTime = info.startTime;
            end_time = info.end_time;
            isHaveTipRed = info.isHaveTipRed;
        }
    }
}
