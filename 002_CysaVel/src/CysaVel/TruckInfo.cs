/*
 * Holds the convoy daily-use counts and the cooldown end time from a server reply, and reports the
 * remaining cooldown against server time.
 */
using UnityEngine;
using Battle;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class TruckInfo
    {
        public int dailyCanUseTimes;
        public int dailyMaxTimes;
        public long cdEndTime;


        public void Init(SCConvoyTimesCdInfo msg)
        {
            dailyCanUseTimes = msg.dailyCanUseTimes;
            dailyMaxTimes = msg.dailyMaxTimes;
            cdEndTime = msg.cdEndTime;
        }

        public string GetCdTimeDesc()
        {
            var cdTime = (int) GetTruckTime();
            if (cdTime > 0)
            {
                return UICommon.DivisionTimeDescFormat(cdTime, ":");
            }

            return "00:00";
        }

        private long GetTruckTime()
        {
            // The difference is divided by 1000 into the seconds that GetCdTimeDesc formats; it
            // turns negative once the end time has passed, and then "00:00" is shown.
            return (cdEndTime - ServerTimerTool.ServerUtcNow) / 1000;
        }

        public bool IsCdEnd()
        {
            // A cdEndTime of 0 counts as no cooldown.
            return cdEndTime == 0 || ServerTimerTool.ServerUtcNow >= cdEndTime;
        }
    }
}
