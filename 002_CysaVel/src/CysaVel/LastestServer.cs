/*
 * Keeps the global id and last login time of a recently used server, filled from a
 * LatestServerInfo message.
 */
using CysaVel.PB;

namespace CysaVel
{
    public class LastestServer 
    {
        private long m_serverGlobalId;
        public long ServerGlobalId
        {
            get
            {
                return m_serverGlobalId;
            }
        }

        private long m_lastLoginTime;
        public string LastLoginDesc
        {
            get
            {
                // The elapsed time divided by 1000 gives whole seconds, e.g. a difference of 90500
                // becomes 90, which UICommon formats as text.
                long timePass = ServerTimerTool.ServerUtcNow - m_lastLoginTime;
                int secondsPass = (int)(timePass / 1000);
                return CysaVel.UI.UICommon.TimeBeforeDescFormat(secondsPass);
            }
        }

        public void InitData(LatestServerInfo msg)
        {
            this.m_serverGlobalId = msg.globalId;
            this.m_lastLoginTime = msg.lastestLoginTime;
        }
        
    }
}
