/*
 * Holds the player's last login time, copied from the server's InstPlayer record by InitData and
 * afterwards read or overwritten through LastLoginTime.
 */
using System;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class PlayerAccount
    {
        /// <summary>
        /// 上次登录时间
        /// </summary>
        private long m_lastLoginTime;
        public PlayerAccount()
        {

        }

        public void InitData(InstPlayer data)
        {
            m_lastLoginTime = data.lastLoginTime;
        }

        /// <summary>
        /// 上次登录时间
        /// </summary>
        public Int64 LastLoginTime
        {
            get { return m_lastLoginTime; }
            set { m_lastLoginTime = value; }
        }
    }
}
