/*
 * Tracks stamina and its timed regeneration from an InstPlayerPower message. InitData stores the
 * power count, the last recovery time and the daily buy count. It then runs UpdateRecovery, which
 * adds the whole recovery intervals elapsed since the last recovery and keeps the leftover seconds
 * for the countdown. Interval length, the buy cost table and the VIP buy limit are read from
 * configuration on every access rather than cached.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class PlayerPower
    {
        #region property

        private int m_curPower;
        private long m_lastRecoveryTime;
        /// <summary>
        /// Seconds already elapsed in the current recovery interval; UpdateRecovery keeps it and
        /// zeroes it once power is full.
        /// </summary>
        private int m_extraRecoveyTime;
        private int m_buyDayCount;

        public int CurPower
        {
            get { return m_curPower; }
            set { m_curPower = value; }
        }

        public int MaxPower
        {
            // Reads through UserManager's current player rather than a stored owner, so that
            // player must be set before InitData runs.
            get { return UserManager.Instance.CurPlayer.CurMaxPower; }
        }

        public int BuyRecoveryPoint
        {
            get { return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.PowerBuyRecoveryPoint); }
        }

        public long LastRecoeryTime
        {
            get { return m_lastRecoveryTime; }
            set { m_lastRecoveryTime = value; }
        }

        public int RecoveryLeftTime
        {
            // Seconds until the next point. With a 300-second interval and 100 seconds already
            // elapsed, this is 200.
            get { return RecoveryNeedTime - m_extraRecoveyTime; }
        }

        public string RecoveryLeftTimeFormat
        {
            get
            {
                int leftTime = RecoveryLeftTime;
                int minute = leftTime / 60;
                int second = leftTime % 60;
                // Seconds are zero-padded to two digits, so 200 seconds formats as "3:20".
                string value = string.Format("{0}:{1:D2}", minute, second);
                return value;
            }
        }

        public int RecoveryNeedTime
        {
            get { return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.RecoveryPowerTime); }
        }

        /// <summary>
        /// 当天购买次数
        /// </summary>
        public int BuyDayCount
        {
            get { return m_buyDayCount; }
            set { m_buyDayCount = value; }
        }

        /// <summary>
        /// 当天购买的最大次数
        /// </summary>
        public int BuyDayMax
        {

            get { return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.BuyPowerCount, -1); }
        }

        /// <summary>
        /// 离每天购买体力上限，还可以购买的次数
        /// </summary>
        public int LeftBuyDayCount
        {
            get
            {
                // Clamped at zero when today's count exceeds the VIP limit.
                int ret = BuyDayMax - BuyDayCount;
                return ret < 0 ? 0 : ret;
            }
        }

        /// <summary>
        /// 购买体力需要的钻石，需要根据体力点数和格式化字符串
        /// </summary>
        public int BuyCostRuby
        {
            get
            {
                // The configured cost list is indexed by today's buy count and holds at its last
                // entry once the count passes the end. With costs [50, 100, 200] and 5 buys so
                // far, the next buy costs 200.
                int[] buyArray = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.BuyPower);
                if (m_buyDayCount < buyArray.Length)
                {
                    return buyArray[m_buyDayCount];
                }
                return buyArray[buyArray.Length - 1];
            }
        }

        #endregion

        #region interface function

        public void InitData(InstPlayerPower power)
        {
            m_curPower = power.curPower;
            // The server value is divided by 1000, matching ServerUtcNow / 1000 in UpdateRecovery,
            // so both sides of the subtraction use the same unit.
            m_lastRecoveryTime = power.lastRecoveryTime / 1000;
            m_buyDayCount = power.dayBuyCount;
            UpdateRecovery();
        }

        public void UpdateData(InstPlayerPower power)
        {
            InitData(power);
        }

        /// <summary>
        /// 更新回复倒计时
        /// 这儿计算体力值发生了变化
        /// </summary>
        /// <returns>true更新</returns>
        public bool UpdateRecovery()
        {
            // Recovery runs only below the cap. With a 300-second interval and 700 seconds
            // elapsed, 2 points are added and 100 seconds carry over. The last recovery time moves
            // to now minus 100, so the partial interval is not lost. Reaching the cap clamps power
            // and zeroes both timers. At or above the cap on entry, the timers are zeroed and
            // false is returned.
            if (m_curPower < MaxPower)
            {
                long curTime = ServerTimerTool.ServerUtcNow / 1000;
                int intervalTime = (int)(curTime - m_lastRecoveryTime);
                int addPower = intervalTime / RecoveryNeedTime;
                m_extraRecoveyTime = intervalTime % RecoveryNeedTime;
                if (addPower > 0)
                {
                    this.m_curPower += addPower;
                    m_lastRecoveryTime = curTime - m_extraRecoveyTime;
                }
                if (this.m_curPower >= MaxPower)
                {
                    m_lastRecoveryTime = 0;
                    m_extraRecoveyTime = 0;
                    m_curPower = MaxPower;
                }

               return addPower > 0;
            }
            else
            {
                m_lastRecoveryTime = 0;
                m_extraRecoveyTime = 0;
                return false;
            }
        }

        #endregion
    }
}
