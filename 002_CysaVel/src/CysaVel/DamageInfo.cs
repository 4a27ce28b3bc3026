/*
 * Holds the server's daily use counts and cooldown end time for the damage action. It turns the
 * end time into a remaining-time text and a finished flag.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{    
    /// <summary>
    /// 破坏信息
    /// </summary>
    public class DamageInfo
    {
        //后端
        public int dailyCanUseTimes;
        public int dailyMaxTimes;
        public long cdEndTime;

        public DamageInfo()
        {
        }

        public void Init(SCDamageTimesCdInfo msg) {
            dailyCanUseTimes =msg.dailyCanUseTimes;
            dailyMaxTimes =msg.dailyMaxTimes;
            cdEndTime =msg.cdEndTime;
        }

        /// <summary>
        /// 获取冷却时间描述
        /// </summary>
        public string GetCdTimeDesc() {
            // Remaining seconds are truncated by integer division, so 2 500 ms left gives 2. Zero
            // or a negative value shows the fixed text 00:00.
            int time = (int)GetDamageTime();
            if (time > 0)
            {
                return UI.UICommon.DivisionTimeDescFormat((int)GetDamageTime());
            }
            else
            {
                return "00:00";
            }
        }

        /// <summary>
        /// 获取需要CD的时间
        /// </summary>
        /// <returns>秒</returns>
        private long GetDamageTime()
        {
            return (cdEndTime - ServerTimerTool.ServerUtcNow) / 1000;
        }

        /// <summary>
        /// CD是否已结束
        /// </summary>
        public bool IsCdEnd()
        {
            // An end time of 0 means no cooldown was set, so it counts as ended.
            return cdEndTime == 0 || ServerTimerTool.ServerUtcNow >= (cdEndTime);
        }

    }
}
