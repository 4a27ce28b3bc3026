/*
 * Shows the player's hero-draw ("lottery") status for gold and ruby draws and reports when a free
 * draw is available. InitData copies the server's LotteryBaseData into the fields, and the
 * properties then compare the stored last-draw timestamps with ServerTimerTool.ServerUtcNow
 * against cooldowns read from ConfigManager. Gold free draws are limited by both a daily count and
 * a cooldown. Ruby free draws are limited by the cooldown alone. The static cost readers look up
 * draw prices in the same config and need no instance.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class LotteryData
    {
        int m_totleFreeMoneyCount; //每日免费的金币抽次数
        int m_useFreeMoneyCount; //已经使用了的金币每日免费的次数
        int m_moneyLeftMustCount;//下次必定可抽到紫色英雄的金币抽卡次数
        int m_rubyLeftMustCount;//下次必定可抽到紫色英雄的钻石抽卡次数
        /// <summary>
        /// Both timestamps are compared with ServerUtcNow in milliseconds, matching the *1000
        /// conversions below; a value of zero or less counts as no draw recorded.
        /// </summary>
        long m_rubyUseFreeTime; //钻石抽卡免费的时间
        long m_moneyUseFreeTime;  //金币抽卡免费的时间
        public LotteryData()
        { 
        }

        public int TotleFreeMoneyCount
        {
            get
            {
                return m_totleFreeMoneyCount;
            }
        }

        public int UseFreeMoneyCount
        {
            get
            {
                return m_useFreeMoneyCount;
            }
        }

        public int MoneyLeftMustCount
        {
            get
            {
                return m_moneyLeftMustCount;
            }
        }

        public int RubyLeftMustCount
        {
            get
            {
                return m_rubyLeftMustCount;
            }
        }

        //提示距离钻石下次免费的时间
        public string RubyUseFreeTime
        {
            get
            {
                string useTime = string.Empty;
                long nowTime = ServerTimerTool.ServerUtcNow;
                // Milliseconds elapsed since the last ruby draw.
                long cutTime = nowTime - m_rubyUseFreeTime;
                // ChouKaRubyFreshTime is in hours, converted to milliseconds; for example 24
                // becomes 86,400,000.
                long distTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaRubyFreshTime) * (60 * 60) * 1000;
                // At least one whole hour left uses the hour format, e.g. 22 hours left passes
                // 79,200 seconds. Anything under an hour, including a remainder already past zero,
                // takes the minute branch.
                if ((distTime - cutTime) / 1000 / 3600 > 0)
                {
                    useTime = UI.UICommon.DivisionTimeDescFormat((int)((distTime - cutTime) / 1000), ":");

                }
                else
                {
                    useTime = UI.UICommon.DivisionTimeDescFormat_Minute((int)((distTime - cutTime) / 1000), ":");
                }

                return useTime;
            }
        }

        //提示距离金币下次免费的时间
        public string MoneyUseFreeTime
        {
            get
            {
                long nowTime = ServerTimerTool.ServerUtcNow;
                long cutTime = nowTime - m_moneyUseFreeTime;
                // ChouKaGoldDeltaTime is in seconds, unlike the ruby setting, which is in hours.
                long distTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaGoldDeltaTime) * 1000;
                // Always minute format: with a 300 s cooldown and 120 s elapsed, 180 seconds are
                // formatted.
                string useTime = UI.UICommon.DivisionTimeDescFormat_Minute((int)((distTime - cutTime) / 1000), ":");
                return useTime;
            }
        }

        //是否达到了金币抽卡时间
        public bool IsCanFreeFind()
        {
            bool isCanFreeFind = true;
            // The checks run in order: no free count left blocks the draw even when the cooldown
            // has passed.
            if (m_totleFreeMoneyCount - m_useFreeMoneyCount <= 0)
            {
                isCanFreeFind = false;
            }
            else if (m_moneyUseFreeTime <= 0)
            {
                // No gold draw recorded yet, so the cooldown does not apply.
                isCanFreeFind = true;
            }
            else
            {
                long nowTime = ServerTimerTool.ServerUtcNow;
                long cutTime = nowTime - m_moneyUseFreeTime;
                long distTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaGoldDeltaTime) * 1000;
                // Still inside the cooldown window; an elapsed time equal to the cooldown counts
                // as available.
                if (cutTime < distTime)
                {
                    isCanFreeFind = false;
                }
            }
            return isCanFreeFind;
        }

        //金币免费冷却时间是否已过
        public bool IsMoneyFreeTimeOver()
        {
            // Checks only the cooldown and ignores the daily count; with a zero timestamp the
            // elapsed time equals the current time, so this is true.
            bool isOver = false;
            long nowTime = ServerTimerTool.ServerUtcNow;
            long cutTime = nowTime - m_moneyUseFreeTime;
            long distTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaGoldDeltaTime) * 1000;
            if (cutTime >= distTime)
            {
                isOver = true;
            }
            return isOver;
        }

        //是否达到了钻石免费时间
        public bool IsCanFreeRecruit()
        {
            bool isFree = true;
            // Ruby draws have no count limit; with no recorded draw the free draw is always
            // available.
            if (m_rubyUseFreeTime > 0)
            {
                long nowTime = ServerTimerTool.ServerUtcNow;
                long cutTime = nowTime - m_rubyUseFreeTime;
                long distTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaRubyFreshTime) * 60 * 60 * 1000;
                if (cutTime < distTime)
                {
                    isFree = false;
                }
            }
            return isFree;
        }

        /// <summary>
        /// Must run before the checks mean anything. Until then every field is zero, so
        /// IsCanFreeFind returns false and IsCanFreeRecruit returns true.
        /// </summary>
        public void InitData(LotteryBaseData msg)
        {
            m_totleFreeMoneyCount = msg.goldTotalFreeCounts;
            m_useFreeMoneyCount = msg.goldUsedFreeCounts;
            m_moneyLeftMustCount = msg.goldLeftMustCounts;


            m_rubyLeftMustCount = msg.rubyLeftMustCounts;
            m_rubyUseFreeTime = msg.lastRubyChouKaTime;
            m_moneyUseFreeTime = msg.lastGoldChouKaTime;

        }

        /// <summary>
        /// The four cost readers query the config on every call and cache nothing.
        /// </summary>
        public static int OneMoneyCout()
        {
            int value = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaGoldOneCost);
            return value;
        }

        public static int TenMoneyCout()
        {
            int value = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaGoldTenCost);
            return value;
        }

        public static int OneRubyCout()
        {
            int value = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaRubyOneCost);
            return value;
        }

        public static int TenRubyCout()
        {
            int value = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChouKaRubyTenCost);
            return value;
        }
    }
}
