/*
 * Holds the credentials used to log in: login id, key, login check type and SDK user id. It is
 * filled either from separate strings or from a protobuf AccountInfo, and GeneratePBAccountInfo
 * builds a new AccountInfo from an instance.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 账号信息
    /// </summary>
    public class LoginAccountInfo
    {
        /// <summary>
        /// The string fields start as string.Empty, so getters return empty text until set.
        /// </summary>
        private string m_loginId = string.Empty;
        public string LoginId
        {
            get { return m_loginId; }
            set { m_loginId = value; }
        }

        private string m_loginKey = string.Empty;
        public string LoginKey
        {
            get { return m_loginKey; }
            set { m_loginKey = value; }
        }

        private LoginKeyCheckType m_loginType;
        public LoginKeyCheckType LoginType
        {
            get { return m_loginType; }
            set { m_loginType = value; }
        }

        private string m_sdkUserId = string.Empty;
        public string SDKUserId
        {
            get { return m_sdkUserId; }
            set { m_sdkUserId = value; }
        }
        

        /// <summary>
        /// This overload always sets the check type to Normal.
        /// </summary>
        public void InitData(string loginId, string loginKey, string sdkUserId)
        {
            m_loginId = loginId;
            m_loginKey = loginKey;
            m_sdkUserId = sdkUserId;
            m_loginType = LoginKeyCheckType.Normal;
        }

        public void InitData(AccountInfo accountInfo)
        {
            this.m_loginId = accountInfo.loginId;
            this.m_loginKey = accountInfo.loginKey;
            // The integer is cast straight to the enum, so a value outside its members is kept as
            // is.
            this.m_loginType = (LoginKeyCheckType)accountInfo.loginType;
            this.m_sdkUserId = accountInfo.sdkUserId;
        }

        /// <summary>
        /// Copies through the properties into a fresh message, leaving the instance unchanged.
        /// </summary>
        public static AccountInfo GeneratePBAccountInfo(LoginAccountInfo accountInfo)
        {
            AccountInfo msg = new AccountInfo();
            msg.loginId = accountInfo.LoginId;
            msg.loginKey = accountInfo.LoginKey;
            msg.loginType = (int)accountInfo.LoginType; ;
            msg.sdkUserId = accountInfo.SDKUserId;
            return msg;
        }
    }
}
