/*
 * Holds the TongXuan system's shared settings from SCTongxuanMainInfo: reset time, reset cost
 * item, level section and step section. Init and UpdateInfo copy the same fields. The reset time
 * is compared with ServerTimerTool.ServerUtcNow, and the difference divided by 1000 gives seconds,
 * so both values are in milliseconds.
 */
using CysaVel.UI;
namespace CysaVel
{
    public class TongXuanInfo
    {
        private long m_resetTime;    // 重置时间
        private Item m_resetNeedItem;//重置需要的材料
        private int m_levelSection;  //等级区间
        private int m_stepsSection; //阶区间

        public TongXuanInfo()
        {
        }

        public Item ResetNeedItem
        {
            get { return m_resetNeedItem; }
        }

        public int LevelSection
        {
            get { return m_levelSection; }
        }

        public int StepsSection
        {
            get { return m_stepsSection; }
        }


        public void Init(CysaVel.PB.SCTongxuanMainInfo msg)
        {
            m_resetTime = msg.resetTime;
            m_resetNeedItem = new Item(msg.resetNeedItem.classId, msg.resetNeedItem.objId, msg.resetNeedItem.valNum);
            SetLevelSection(msg.tongxuanLevelSection);
            // Narrowed to int; IsStep treats a step section of 0 as never a step.
            m_stepsSection = (int)msg.tongxuanStepsSection;
        }

        public void UpdateInfo(CysaVel.PB.SCTongxuanMainInfo msg)
        {
            m_resetTime = msg.resetTime;
            m_resetNeedItem = new Item(msg.resetNeedItem.classId, msg.resetNeedItem.objId, msg.resetNeedItem.valNum);
            SetLevelSection(msg.tongxuanLevelSection);
            m_stepsSection = (int)msg.tongxuanStepsSection;
        }

        public void SetLevelSection(int levelSection)
        {
            m_levelSection = levelSection;
        }

        public void UpdateResetTime(long resetTime)
        {
            m_resetTime = resetTime;
        }

        public string GetResetCdTimeDesc()
        {
            // Example: 65,000 ms remaining gives 65 seconds for the formatter; anything at or
            // below zero shows "00:00".
            int time = (int)GetResetTime();
            if (time > 0)
                return UICommon.DivisionTimeDescFormat(time, ":");
            else
                return "00:00";
        }

        private long GetResetTime()
        {
            // Integer division truncates, so 999 ms left gives 0 and "00:00" while IsCdEnd is
            // still false.
            return (m_resetTime - ServerTimerTool.ServerUtcNow) / 1000;
        }

        public bool IsCdEnd()
        {
            // A reset time of 0 means no cooldown; otherwise the cooldown ends once server time
            // reaches it.
            return m_resetTime == 0 || ServerTimerTool.ServerUtcNow >= m_resetTime;
        }
    }
}
