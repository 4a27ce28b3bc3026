/*
 * Holds one server snapshot of the blood battle state, copied field by field in Init, and derives
 * the challenge cooldown by comparing cdEndTime with server time.
 */
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
    /// <summary>
    /// 血战数据
    /// </summary>
    public class StateWarInfo
    {
        /// <summary>
        /// 每日可使用
        /// </summary>
        public int dailyCanUseTimes;
        /// <summary>
        /// 每日最多使用
        /// </summary>
        public int dailyMaxTimes;
        /// <summary>
        /// 挑战cd结束时间
        /// </summary>
        public long cdEndTime;
        /// <summary>
        /// 能够包括最高关卡
        /// </summary>
        public int oneKeyLevel;
        /// <summary>
        /// 一键道具
        /// </summary>
        public Item oneKeyCost;

        public bool isOpen;

        /// <summary>
        /// 错误时的信息
        /// </summary>
        public string errorMsg = string.Empty;

        public void Init(SCBloodBattleInfo msg)
        {
            this.dailyCanUseTimes = msg.dailyCanUseTimes;
            this.dailyMaxTimes = msg.dailyMaxTimes;
            this.cdEndTime = msg.cdEndTime;
            this.oneKeyLevel = msg.oneKeyLevel;
            this.isOpen = msg.isOpen;
            this.errorMsg = msg.errorMsg;
            this.oneKeyCost = Item.GetItemBySelectedItem(msg.OneKeyCost);
        }

        public string GetCdTimeDesc()
        {
            var time = (int)this.GetStateWarTime();
            // Uses the remaining seconds from GetStateWarTime, so 90500 ms left becomes 90; zero
            // or a negative value falls back to 00:00.
            if (time > 0)
            {
               return UICommon.DivisionTimeDescFormat((int)this.GetStateWarTime(), ":");
            }

            return "00:00";
        }

        private long GetStateWarTime()
        {
            // Both values share the server time unit, and dividing by 1000 gives seconds,
            // truncated toward zero.
            return (this.cdEndTime - ServerTimerTool.ServerUtcNow) / 1000;
        } 
            
        /// <summary>
        /// CD 是否结束
        /// </summary>
        /// <returns></returns>
        public bool IsCdEnd()
        {
            // A cdEndTime of 0 counts as no cooldown; otherwise the cooldown has ended once server
            // time reaches cdEndTime.
            return this.cdEndTime == 0 || ServerTimerTool.ServerUtcNow >= this.cdEndTime;
        }
    }
}
