/*
 * Holds the current player's skill point count and works out how it recovers over time. InitData
 * loads the server snapshot, converting the last recovery time from milliseconds to seconds. It
 * then runs UpdateSkillRecovery, which adds one point per full recovery interval since then and
 * keeps the leftover seconds for the countdown. The maximum, the interval and the daily purchase
 * allowance come from the current VIP rights; the purchase price and amount come from common
 * configuration.
 */
using System;
using CysaVel.PB;

namespace CysaVel
{
    public class SkillPoint
    {
        private int m_curPoint;
        private int m_buyDayCount;
        private long m_lastRecoveryTime;
        /// <summary>
        /// Seconds already elapsed toward the next point; RecoveryLeftTime subtracts this from the
        /// interval.
        /// </summary>
        private int m_extraRecoveyTime = 0;

        public SkillPoint()
        {

        }

        public void InitData(InstHeroSkillPoint skillPoint)
        {
            this.m_curPoint = skillPoint.curPoint;
            this.m_buyDayCount = skillPoint.dayBuyCount;
            this.m_lastRecoveryTime = skillPoint.lastRecoveryTime / 1000;

            this.UpdateSkillRecovery();

        }

        public void UpdateData(InstHeroSkillPoint skillPoint)
        {
            this.InitData(skillPoint);
        }

        /// <summary>
        /// 当前集气
        /// </summary>
        public int CurPoint
        {
            get { return m_curPoint; }
            set { m_curPoint = value; }
        }

        /// <summary>
        /// 最大集气
        /// </summary>
        public int MaxPoint
        {
            get { return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.SkillPointMax); }
        }

        /// <summary>
        /// 当前集气是否已满
        /// </summary>
        public bool IsPointFull
        {
            get { return CurPoint >= MaxPoint; }
        }

        /// <summary>
        /// 当天计数
        /// </summary>
        public int BuyDayCount
        {
            get { return m_buyDayCount; }
            set { m_buyDayCount = value; }
        }

        /// <summary>
        /// 上次恢复时间
        /// </summary>
        public long LastRecoeryTime
        {
            get { return m_lastRecoveryTime; }
            set { m_lastRecoveryTime = value; }
        }

        /// <summary>
        /// 距离下次恢复集气的剩余时间/s
        /// </summary>
        public int RecoveryLeftTime
        {
            get { return this.RecoveryNeedTime - m_extraRecoveyTime; }
        }

        /// <summary>
        /// 剩余恢复时间格式化 mm:ss
        /// </summary>
        public string RecoveryLeftTimeFormat
        {
            get
            {
                // For example, 200 seconds left gives minute 3 and second 20, formatted as 3:20;
                // seconds are padded to two digits and minutes are not.
                int time = this.RecoveryLeftTime;
                int minute = time / 60;
                int second = time % 60;
                string formatTime = String.Format("{0}:{1:D2}", minute, second);
                return formatTime;
            }
        }

        public int RecoveryNeedTime
        {
            get { return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.SkillRecoveryTime); }
        }

        /// <summary>
        /// 剩余购买次数
        /// </summary>
        public int LeftBuyDayCount
        {
            get
            {
                int totalCount = VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.BuySkillPointCount);
                int curUseCount = m_buyDayCount;
                int leftCount = totalCount - curUseCount;
                // Clamped so that a used count above the VIP allowance reports 0 instead of a
                // negative number.
                return leftCount < 0 ? 0 : leftCount;
            }
        }
        /// <summary>
        /// 购买花费
        /// </summary>
        public int BuyCostRuby
        {
            get
            {
                int[] costArr = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.BuySkillPointCost);
                // The price is indexed by the purchases already made today, and past the end of
                // the table the last price repeats. For example, with three entries, the fourth
                // and later purchases cost the third entry.
                if (m_buyDayCount < costArr.Length)
                {
                    return costArr[m_buyDayCount];
                }
                else
                {
                    return costArr[costArr.Length - 1];
                }
            }
        }

        /// <summary>
        /// 购买可获得的集气值
        /// </summary>
        public int BuyCanGetPoint
        {
            get { return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.BuySkillPointNum); }
        }

        /// <summary>
        /// 恢复领气
        /// </summary>
        public void UpdateSkillRecovery()
        {
            // Example with a 300-second interval: 700 seconds since the last recovery adds 2
            // points and leaves 100 seconds extra. The last recovery time moves to now minus 100,
            // so the next point still comes 200 seconds later.
            if (m_curPoint < MaxPoint)
            {
                long curTime = ServerTimerTool.ServerUtcNow / 1000;
                int deltaTime = (int)(curTime - m_lastRecoveryTime);
                int addPoint = deltaTime / RecoveryNeedTime;
                m_extraRecoveyTime = deltaTime % RecoveryNeedTime;
                // If no full interval has passed, the last recovery time stays put and only the
                // leftover is refreshed.
                if (addPoint > 0)
                {
                    m_curPoint += addPoint;
                    m_lastRecoveryTime = curTime - m_extraRecoveyTime;
                }
            }
            // At or above the maximum, the count is clamped and both timing fields are zeroed, so
            // the countdown shows the full interval.
            if (m_curPoint >= MaxPoint)
            {
                m_lastRecoveryTime = 0;
                m_extraRecoveyTime = 0;
                m_curPoint = MaxPoint;
            }
        }
    }
}
