/*
 * Fetches the seven-day activity state and claims its rewards over HTTP, turning each server reply
 * into plain objects for the UI. The lazily created singleton keeps no per-request state. OpenPage
 * and GetReward pack the caller's delegate and data into a NetCustom, and the Send methods pass it
 * along with the request. The matching Receive method reads it back from the packet. Success calls
 * the delegate with error code 0 and the converted data, and failure goes to
 * LogicCommon.HandleNetError with the same NetCustom.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
    public class SevenDayManager
    {
        static SevenDayManager m_instance;

        /// <summary>
        /// One task row as SevenDayPage builds it from the target table. m_type holds the table's
        /// target type, which groups rows under top tabs and also picks the jump in
        /// SevenDayListContent.
        /// </summary>
        public class SevenDayCellInfo
        {
            public int m_cellId;
            public int m_type;
            public int target1;
            public int target2;
            public int target3;
            public string des;
            public List<Reward> m_items = new List<Reward>();
        }

        /// <summary>
        /// Server snapshot of progress. hadGetIdList holds claimed task ids and canGetIdList holds
        /// claimable ones, and SevenDayPage moves an id from the second list to the first after a
        /// claim.
        /// </summary>
        public class SevenDayBaseInfo
        {
            public int totalNum;
            public long endTime;
            public bool isFinalGet;
            public List<int> hadGetIdList = new List<int>();
            public List<int> canGetIdList = new List<int>();
            public int curDay = 1;
        }

        public class SevenDayGetRewards
        {
            public List<SingleObject> m_items = new List<SingleObject>();
        }

        /// <summary>
        /// Defaults to true. SevenDayPage.DoOpen skips its server request while this is true and
        /// clears it on every open, so only one open is skipped each time it is set.
        /// </summary>
        public static bool isOutOpen = true;

        public static SevenDayManager Instance()
        {
            if (m_instance == null)
            {
                m_instance = new SevenDayManager();
            }
            return m_instance;
        }
        /// <summary>
        /// Clears the singleton so the next Instance call builds a fresh manager.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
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


        #region 界面请求
        public void OpenPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpOpenPage(custom);
        }

        public void SendHttpOpenPage(NetCustom custom)
        {
            CSGetSevenTargetInfo reqInfos = new CSGetSevenTargetInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetSevenTargetInfo, reqInfos, ReceiveHttpOpenPage, custom);
        }

        public void ReceiveHttpOpenPage(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Fields are copied out of the packet so callers receive a SevenDayBaseInfo and
                // not the network type.
                SCGetSevenTargetInfo rankInfo = (SCGetSevenTargetInfo)receiveData.GetPacketBody(OpDefine.SCGetSevenTargetInfo);
                SevenDayBaseInfo info = new SevenDayBaseInfo();
                info.hadGetIdList.AddRange(rankInfo.hasReward);
                info.canGetIdList.AddRange(rankInfo.canReward);
                info.totalNum = rankInfo.totalTask;
                info.endTime = rankInfo.endTime;
                info.isFinalGet = rankInfo.finalReward;
                info.curDay = rankInfo.curDay;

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
        #endregion

        #region 领取
        public void GetReward(int cellId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetReward(cellId, custom);
        }

        public void SendHttpGetReward(int cellId, NetCustom custom)
        {
            CSClaimReward reqInfos = new CSClaimReward();
            reqInfos.id = cellId;
            NetManager.Instance.SendHttp(OpDefine.CSClaimReward, reqInfos, ReceiveHttpGetReward, custom);
        }

        public void ReceiveHttpGetReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCClaimReward rankInfo = (SCClaimReward)receiveData.GetPacketBody(OpDefine.SCClaimReward);
                // Items are copied into a new list, which the delegate receives as its extraObj.
                List<SingleObject> getGoodsObj = new List<SingleObject>();
                getGoodsObj.AddRange(rankInfo.items);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, getGoodsObj, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        #endregion
    }
}
