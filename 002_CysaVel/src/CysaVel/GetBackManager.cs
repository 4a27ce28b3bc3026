/*
 * Singleton that wraps the three HTTP requests of the get-back (redemption) feature: reading the
 * list, claiming one entry, and asking for a bulk selection. Each public entry point packs the
 * caller's LogicDelegate and custom object into a NetCustom. The matching Send method issues the
 * request with the matching Receive method as its handler. On success the Receive method unpacks
 * the reply body, usually wraps it in a small result class, and calls the delegate with error code
 * 0. On failure it passes the packet to LogicCommon.HandleNetError instead, so the caller's
 * delegate is not called from here.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class GetBackManager 
    {
        /// <summary>
        /// Created lazily by Instance and cleared by Release; a Release followed by Instance yields
        /// a fresh manager.
        /// </summary>
        static GetBackManager m_instance;

        public static GetBackManager Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GetBackManager();
            }

            return m_instance;
        }

        /// <summary>
        /// Calls Destory on the current instance, if there is one, then drops it so the next
        /// Instance() call builds a new manager.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        void Init()
        {

        }

        void Destory()
        {
            
        }

        /// <summary>
        /// Result passed to the OpenGetBackPage callback as its second argument; m_listInfo holds
        /// the server's redemption entries, which GetBackPage turns into rows.
        /// </summary>
        public class GetBackListInfo
        {
            public List<RedemptionInfo> m_listInfo = new List<RedemptionInfo>();
        }

        // 找回界面
        public void OpenGetBackPage(LogicDelegate callBack, object customData = null)
        {
            // The callback and the caller's object travel with the request inside NetCustom and
            // come back as receiveData.userCustomData in ReceiveHttpOpenPage.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpOpenPage(custom);
        }

        public void SendHttpOpenPage(NetCustom custom)
        {
            CSGetTredemptionInfoMsg req = new CSGetTredemptionInfoMsg();

            NetManager.Instance.SendHttp(OpDefine.CSGetTredemptionInfoMsg,
                                         req,
                                         new HttpHandler(ReceiveHttpOpenPage),
                                         custom,
                                         true,
                                         true,
                                         2);
        }

        /// <summary>
        /// A null callback is skipped even on success.
        /// </summary>
        public void ReceiveHttpOpenPage(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCGetTredemptionInfoMsg body = (SCGetTredemptionInfoMsg)receiveData.GetPacketBody(OpDefine.SCGetTredemptionInfoMsg);
                
                GetBackListInfo info = new GetBackListInfo();
                info.m_listInfo = body.redemptionInfo;

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Parameters for claiming a single entry.
        /// </summary>
        public class GetBackInfo
        {
            public int firstType;
            public int type;
            public int taskId;
        }

        // 单个领取
        public void SendGetBack(GetBackInfo info, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpGetBack(info, custom);
        }

        public void SendHttpGetBack(GetBackInfo info,NetCustom custom)
        {
            CSTredemption req = new CSTredemption();

            req.firstType = info.firstType;
            req.type = info.type;
            // The field names differ here: taskId is sent as the request's tredemptionType.
            req.tredemptionType = info.taskId;

			NetManager.Instance.SendHttp(OpDefine.CSTredemption,
			                             req,
			                             new HttpHandler(ReceiveHttpGetBack),
			                             custom,
			                             true,
			                             true,
			                             2);
        }

        /// <summary>
        /// Unlike the other two handlers, this one passes the SCTredemption body itself to the
        /// callback, without wrapping it.
        /// </summary>
        public void ReceiveHttpGetBack(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCTredemption body = (SCTredemption)receiveData.GetPacketBody(OpDefine.SCTredemption);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, body, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 最优领取
        public class OneKeyListInfo
        {
            /// <summary>
            /// Items the server picked for the bulk claim; cost is copied from totalCost in the
            /// reply.
            /// </summary>
            public List<SelectedItem> m_listInfo = new List<SelectedItem>();
            public int cost;
        }
        /// <summary>
        /// type is forwarded unchanged as the request's type; GetBackPage passes 0 from its one-key
        /// button and 1 from its best-pick button.
        /// </summary>
        public void OneKeyGet(int type, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpOneKey(type, custom);
        }

        public void SendHttpOneKey(int type, NetCustom custom)
        {
            CSTredemptionTotal req = new CSTredemptionTotal();

            req.type = type;

			NetManager.Instance.SendHttp(OpDefine.CSTredemptionTotal,
			                             req,
			                             new HttpHandler(ReceiveHttpOneKey),
			                             custom,
			                             true,
			                             true,
			                             2);
        }

        /// <summary>
        /// Copies totalCost and selectedItem into a OneKeyListInfo, which GetBackPage's callbacks
        /// read to open the confirmation popup.
        /// </summary>
        public void ReceiveHttpOneKey(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCTredemptionTotal body = (SCTredemptionTotal)receiveData.GetPacketBody(OpDefine.SCTredemptionTotal);

                OneKeyListInfo info = new OneKeyListInfo();
                info.cost = body.totalCost;
                info.m_listInfo = body.selectedItem;

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
    }
}
