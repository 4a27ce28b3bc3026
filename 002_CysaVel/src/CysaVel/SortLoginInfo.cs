/*
 * Holds login queue status copied from a PB.QueueUpMessage: the number of players waiting, the
 * wait time and the delay before the next query. All three stay 0 until InitData runs.
 */
namespace CysaVel
{
    /// <summary>
    /// 排队信息
    /// </summary>
    public class SortLoginInfo
    {
        private int m_waitNum;
        private int m_waitTime;
        private int m_nextRequestTime;

        public SortLoginInfo()
        { 
        
        }

        public int WaitNum
        {
            get { return m_waitNum; }
        }

        public int WaitTime
        {
            get { return m_waitTime; }
        }

        public int NextRequestTime
        {
            get { return m_nextRequestTime; }
        }

        public void InitData(CysaVel.PB.QueueUpMessage msg)
        { 
            m_waitNum = msg.curQueuePlayerNum;
            m_waitTime = msg.waitTime;
            m_nextRequestTime = msg.nextQueryDeltaTime;
        }
    }
}
