/*
 * Keeps one lazily created instance that caches the server's list of double-reward activities.
 * DoubleRewardReq wraps the caller's callback and data in a NetCustom and sends the request over
 * HTTP. DoubleRewardResp later unwraps them from the received packet. The response always
 * overwrites DoubleActivityList, then either calls the callback with error code 0 or passes the
 * packet to LogicCommon.HandleNetError. UIDoubleRewardsTip reads the cached list and requests it
 * only while the list is still null.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class DoubleRewardTipManager
    {
        private static DoubleRewardTipManager m_instance;

        private List<DoubleActivityItem> m_doubleActivityList;

        /// <summary>
        /// Created on first read, and Init runs once, right after construction.
        /// </summary>
        public static DoubleRewardTipManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DoubleRewardTipManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }
        
        //初始化
        public void Init()
        {

        }

        //释放
        public void Release()
        {
        
        }

        //获取双倍活动数据
        public List<DoubleActivityItem> DoubleActivityList
        {
            // Null until the first response arrives; callers treat null as not yet fetched.
            get { return m_doubleActivityList; }
            set { m_doubleActivityList = value; }
        }

        //请求获取双倍活动数据
        public void DoubleRewardReq(LogicDelegate callBack, object customData=null)
        {
            CSGetAllDoubleActivityList csGetAllDoubleActivityList = new CSGetAllDoubleActivityList();

            // The NetCustom travels with the request and comes back as receiveData.userCustomData,
            // which is how the response finds the caller's delegate and data.
            NetCustom customObj = new NetCustom();
            customObj.customDelegate = callBack;
            customObj.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetAllDoubleActivityList, csGetAllDoubleActivityList, DoubleRewardResp, customObj);
        }
        //返回双倍活动结果
        private void DoubleRewardResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customObj = (NetCustom)receiveData.userCustomData;
            SCGetAllDoubleActivityList doubleReward = (SCGetAllDoubleActivityList)receiveData.GetPacketBody(OpDefine.SCGetAllDoubleActivityList);
            // The list is replaced from the body before bSuccess is checked, so it changes on a
            // failed response too.
            DoubleActivityList = doubleReward.itemList;

            if (bSuccess)
            {
                // The callback gets error code 0, no extra object and the caller's customData,
                // matching the (int, object, object) shape of UIDoubleRewardsTip.QueryCallback.
                if (customObj.customDelegate != null)
                {
                    ((LogicDelegate)customObj.customDelegate)(0, null, customObj.customObj);                    
                }
            }
            else
            {
               LogicCommon.HandleNetError(receiveData, customObj);
            }
        }
    }

}
