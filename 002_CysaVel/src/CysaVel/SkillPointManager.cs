/*
 * Keeps the current player's skill points recovering and sends the buy and buy-count requests to
 * the server. Instance creates the manager and starts a timer with an interval of m_updateTime
 * (500) that calls DoUpdate. Each tick runs the player's recovery step and refreshes the hero
 * skill red tip only when the point count changed. The public request methods wrap the caller's
 * delegate and data in a NetCustom and send an HTTP message. The response handler copies server
 * data into the player's SkillPoint before invoking the delegate, and failures go to
 * LogicCommon.HandleNetError.
 */
using CysaVel.PB;
using CysaVel.UI;
using System.Collections.Generic;

namespace CysaVel
{
    public class SkillPointManager
    {
        public static SkillPointManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new SkillPointManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        public SkillPointManager()
        {

        }

        public static void Release()
        {
            // Release removes the update timer, and a later Instance access creates a new manager
            // and a new timer.
            if (m_instance != null)
            {
                m_instance.Destory();
            }

            m_instance = null;
        }

        private void Init()
        {
            this.m_timeId = TimerFactory.GetInstance().CreateAndStart(m_updateTime,DoUpdate,true,false,true);
        }

        private void Destory()
        {
            TimerFactory.GetInstance().Remove(this.m_timeId);
        }

        private void DoUpdate(string str)
        {
            // The count is read before and after recovery, so the red tip is refreshed only when
            // the count changes, not on every tick.
            int curPoinit =this.CurPlayerSkillPoint.CurPoint;
            this.CurPlayerSkillPoint.UpdateSkillRecovery();
            if (curPoinit != this.CurPlayerSkillPoint.CurPoint)
            {
                TipRedManager.Instance.DoUpdateHeroSkillTipRed();
            }
        }

        public SkillPoint CurPlayerSkillPoint
        {
            // Resolved on each access, so the manager acts on whichever player UserManager
            // currently holds.
            get { return UserManager.Instance.CurPlayer.CurSkillPoint; }
        }

        /// <summary>
        /// 购买集气
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void BuySkillPoint(LogicDelegate callBack, object customData)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            this.SendHttpBuySkillPoint(netCustom);
        }

        /// <summary>
        /// 当日剩余购买集气次数
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void CurBuySkillPoint(LogicDelegate callBack, object customData)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            this.SendHttpCurBuySkillPoint(netCustom);
        }

        private void SendHttpBuySkillPoint(NetCustom customData)
        {
            CSBuyHeroSkillPoint msg = new CSBuyHeroSkillPoint();
            // The callback argument resolves to the overload taking ReceivedPacket and bool, which
            // handles the response.
            NetManager.Instance.SendHttp(OpDefine.CSBuyHeroSkillPoint, msg, this.SendHttpBuySkillPoint, customData);
        }

        private void SendHttpBuySkillPoint(ReceivedPacket receiveData, bool bSuccess)
        {
            // userCustomData carries back the NetCustom passed to SendHttp, which holds the
            // caller's delegate and object.
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCBuyHeroSkillPoint receiveMsg = (SCBuyHeroSkillPoint)receiveData.GetPacketBody(OpDefine.SCBuyHeroSkillPoint);
                // The response carries a full skill point snapshot, so UpdateData reloads every
                // field and runs recovery again.
                this.CurPlayerSkillPoint.UpdateData(receiveMsg.skillPoint);
                // The delegate receives 0, null and the caller's custom object; the call is
                // skipped when the caller passed no delegate.
                if (netCustom.customDelegate != null)
                {
                    (netCustom.customDelegate as LogicDelegate)(0,null,netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
            }
        }

        private void SendHttpCurBuySkillPoint(NetCustom customData)
        {
            CSGetHeroSkillPointBuyTimes msg = new CSGetHeroSkillPointBuyTimes();
            NetManager.Instance.SendHttp(OpDefine.CSGetHeroSkillPointBuyTimes, msg, this.ReciveHttpCurBuySkillPoint, customData);
        }

        private void ReciveHttpCurBuySkillPoint(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetHeroSkillPointBuyTimes receiveMsg = (SCGetHeroSkillPointBuyTimes)receiveData.GetPacketBody(OpDefine.SCGetHeroSkillPointBuyTimes);
                // Only the daily purchase count is replaced; the points and the recovery time are
                // left as they were.
                this.CurPlayerSkillPoint.BuyDayCount = receiveMsg.buySkillPointTimes;
                if (netCustom.customDelegate != null)
                {
                    (netCustom.customDelegate as LogicDelegate)(0, null, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        private static SkillPointManager m_instance;
        private int m_timeId;
        private int m_updateTime = 500;
    }
}
