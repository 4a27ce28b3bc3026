/*
 * Requests blood battle data from the server and keeps the latest snapshot. GetStateWarInfo and
 * OneKeyGetThroughStateWar both pack the caller's delegate and data into a NetCustom. Each then
 * sends an HTTP request whose response handler reads that NetCustom back from the packet. A
 * successful info response replaces m_stateWarInfo with a new StateWarInfo and passes it to the
 * delegate, while the one-key response goes to the delegate without being stored. Failed requests
 * are handed to LogicCommon.HandleNetError.
 */
using CysaVel.UI;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel
{
    public class StateWarManager
    {
        private static StateWarManager m_instance;

        public StateWarManager()
        {

        }

        public static StateWarManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new StateWarManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                // Init and Destory do nothing, so Release only drops the instance, and the next
                // access creates a fresh one with no stored data.
                m_instance.Destory();
            }

            m_instance = null;
        }

        private void Init()
        { 

        }

        private void Destory()
        {

        }

        private StateWarInfo m_stateWarInfo;
        /// <summary>
        /// 血战数据
        /// </summary>
        public StateWarInfo stateWarInfo
        {
            // Null until the first successful info response or an outside assignment.
            set { this.m_stateWarInfo = value; }
            get { return this.m_stateWarInfo; }
        }

        /// <summary>
        /// 获得血战主页面信息
        /// </summary>
        public void GetStateWarInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            this.SendHttpGetStateWarInfo(netCustom);
        }

        public void SendHttpGetStateWarInfo(NetCustom custom)
        {
             var msg = new CSBloodBattleInfo();
             NetManager.Instance.SendHttp(OpDefine.CSBloodBattleInfo, msg, this.OnSendHttpGetStateWarInfo, custom);
        }

        public void OnSendHttpGetStateWarInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCBloodBattleInfo receiveMsg = (SCBloodBattleInfo)receiveData.GetPacketBody(OpDefine.SCBloodBattleInfo);
                // A new object is built for each response instead of updating the old one, so any
                // earlier reference held elsewhere keeps the previous values.
                this.m_stateWarInfo = new StateWarInfo();
                this.m_stateWarInfo.Init(receiveMsg);
                // The delegate is called only if the caller supplied one, and it receives 0, the
                // new info and the caller's object.
                if (netCustom.customDelegate != null)
                {
                    (netCustom.customDelegate as LogicDelegate)(0, this.m_stateWarInfo, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
            }
        }

        /// <summary>
        /// 一键过血战
        /// </summary>
        public void OneKeyGetThroughStateWar(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            this.SendOneKeyGetThroughStateWar(netCustom);
        }

        private void SendOneKeyGetThroughStateWar(NetCustom netCustom)
        {
            var msg = new CSBloodBattleOneKey();
            NetManager.Instance.SendHttp(OpDefine.CSBloodBattleOneKey, msg, this.OnSendOneKeyGetThroughStateWar, netCustom);
        }

        private void OnSendOneKeyGetThroughStateWar(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                // Cast with as, so a body that is not SCBloodBattleOneKey reaches the delegate as
                // null.
                SCBloodBattleOneKey receiveMsg = receiveData.GetPacketBody(OpDefine.SCBloodBattleOneKey) as SCBloodBattleOneKey;
                if (netCustom.customDelegate != null)
                {
                    (netCustom.customDelegate as LogicDelegate)(0, receiveMsg, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
            }

        }
    }
}
