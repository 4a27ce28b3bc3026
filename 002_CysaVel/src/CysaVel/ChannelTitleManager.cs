/*
 * Lazily created singleton that asks the server, over the main socket, for the player's type and
 * broadcasts the result as a scene event. GetPlayerType wraps an optional callback and custom
 * object in a NetCustom. That NetCustom is parked in SocketNetCustomDic under the reply opcode
 * before the request goes out, and the reply handler removes it by the same opcode, so storing and
 * sending must stay paired. On success the old and new player types go out in a PlayerTypeChange
 * event and the callback runs with code 0. On failure the NetCustom goes to the shared error
 * handler.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class ChannelTitleManager
    {
        private static ChannelTitleManager m_instance = null;

        public static ChannelTitleManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ChannelTitleManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Destory runs before the field is cleared, so the next Instance access builds a fresh
        /// object and runs Init again.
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
        /// 构造
        /// </summary>
        public ChannelTitleManager() { }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {

        }

        private void Destory()
        {

        }

        public void GetPlayerType()
        {
            // The public entry passes no callback or custom object, so from here the success path
            // only sends the scene event.
            GetPlayerTypeInfo();
        }

        private void GetPlayerTypeInfo(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom tempData = new NetCustom();
            tempData.customDelegate = callBack;
            tempData.customObj = customData;

            SendHttpGetPlayerType(tempData);
        }

        private void SendHttpGetPlayerType(NetCustom custom)
        {
            CSGetPlayerTypeInfo info = new CSGetPlayerTypeInfo();

            // The entry is keyed by the reply opcode, which is how OnSendSocketGetPlayerTypeInfo
            // finds it again without any request id.
            SocketNetCustomDic.Instance.AddData(OpDefine.SCGetPlayerTypeInfo, custom);
            MainSocketController.Instance.Send(OpDefine.CSGetPlayerTypeInfo, info, OpDefine.SCGetPlayerTypeInfo, OnSendSocketGetPlayerTypeInfo);
        }

        private uint OnSendSocketGetPlayerTypeInfo(object ipacket, bool success)
        {
            // The entry is taken out before success is checked, so it is removed on both the
            // success and the failure path.
            NetCustom custom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCGetPlayerTypeInfo);

            if (success)
            {
                SCGetPlayerTypeInfo playerTypeInfo = (SCGetPlayerTypeInfo)ipacket;

                SceneEvent_GrowTogic_PlayerTypeChange eventData = new SceneEvent_GrowTogic_PlayerTypeChange();
                eventData.oldPlayerType = playerTypeInfo.oldPlayerType;
                eventData.newPlayerType = playerTypeInfo.newPlayerType;
                SceneEventManager.SendEvent(eventData);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, null);
                }
            }
            else
            {
                LogicCommon.HandleNetError(custom);
            }

            return 0;
        }
    }
}
