/*
 * Runs power recovery for the current player on a timer and sends the two HTTP requests for buying
 * power. The instance is created lazily, and Init must be called to create and start the timer
 * that calls OnUpdate. Release removes that timer and drops the instance, so the next access to
 * Instance builds a fresh object that needs Init again. Each request puts the caller's callback
 * and data into a NetCustom that travels with the packet. On success the response handler calls
 * the callback with 0, null and that data; on failure it passes the packet to
 * LogicCommon.HandleNetError.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;


namespace CysaVel
{
    public class PlayerPowerManager
    {
        private static PlayerPowerManager m_instance;
        public static PlayerPowerManager Instance
        {
            get
            {
                // Only the object is created here; unlike UserManager's getter, no Init call is
                // made, so no timer runs until a caller calls Init.
                if (m_instance == null)
                {
                    m_instance = new PlayerPowerManager();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Removes the timer before the reference is dropped, so a released manager stops calling
        /// OnUpdate. When no instance exists, only the null assignment runs.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }
        /// <summary>
        /// Holds the id returned by Init so that Destory can remove the same timer.
        /// </summary>
        private int m_timerId;
        private int m_updateTime = 300;
        /// <summary>
        /// Read through UserManager on every access rather than cached, so it always follows
        /// whichever Player object is current.
        /// </summary>
        public PlayerPower CurPlayerPower
        {
            get
            {
                return UserManager.Instance.CurPlayer.CurPlayerPower;
            }
        }
        /// <summary>
        /// Calling Init twice creates a second timer and overwrites m_timerId, so Destory would
        /// remove only the newer timer.
        /// </summary>
        public void Init()
        {
            m_timerId = TimerFactory.GetInstance().CreateAndStart(m_updateTime, OnUpdate, true, false, true);
        }

        private void Destory()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        /// <summary>
        /// The string argument is not used. PlayerPower.UpdateRecovery reports whether anything
        /// changed, and listeners are notified only when it returns true, which avoids an empty
        /// refresh on every tick.
        /// </summary>
        public void OnUpdate(string a)
        {
            bool change = CurPlayerPower.UpdateRecovery();
            if (change)
            {
                UserManager.Instance.NoticePowerChange();
            }
        }

        /// <summary>
        /// Fire-and-forget: the result arrives later through OnSendHttpBuyPower, which calls
        /// callBack with customData.
        /// </summary>
        public void BuyPower(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpBuyPower(custom);
        }
        /// <summary>
        /// Asks the server how many power purchases have been made. The count is stored on
        /// CurPlayerPower before callBack runs.
        /// </summary>
        public void CurBuyPowerTimes(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpCurBuyPowerTimes(custom);
        }
        public void SendHttpBuyPower(NetCustom custom)
        {
            CysaVel.PB.CSBuyPower req = new CysaVel.PB.CSBuyPower();
            NetManager.Instance.SendHttp(PB.OpDefine.CSBuyPower, req, OnSendHttpBuyPower, custom);
        }
        public void OnSendHttpBuyPower(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom comes back on the packet as userCustomData, which is how the response
            // is matched to the caller that sent it.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCBuyPower rsp = (CysaVel.PB.SCBuyPower)receiveData.GetPacketBody(PB.OpDefine.SCBuyPower);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        public void SendHttpCurBuyPowerTimes(NetCustom custom)
        {
            CysaVel.PB.CSGetBuyPowerInfo req = new CysaVel.PB.CSGetBuyPowerInfo();
            NetManager.Instance.SendHttp(PB.OpDefine.CSGetBuyPowerInfo, req, ReciveHttpCurBuyPowerTimes, custom);
        }
        public void ReciveHttpCurBuyPowerTimes(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCGetBuyPowerInfo rsp = (CysaVel.PB.SCGetBuyPowerInfo)receiveData.GetPacketBody(PB.OpDefine.SCGetBuyPowerInfo);
                // Stored before the callback is called, so the callback already sees the new
                // BuyDayCount.
                CurPlayerPower.BuyDayCount = rsp.buyTimes;
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
    }
}
