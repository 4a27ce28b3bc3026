/*
 * Shows a double-reward tip icon when the activity matching this button's type is running at
 * server time. Start hides the icon, then either uses the cached list from DoubleRewardTipManager
 * or requests it, with QueryCallback continuing once the list arrives. HandleData copies the
 * matching activity's start and end times, and RefreshTipStatus compares them with
 * ServerTimerTool.ServerUtcNow. m_currUIType is read only when the data is handled, so SetTipInfo
 * must run before Start or before the reply.
 */
using CysaVel;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIDoubleRewardsTip : MonoBehaviour
    {
        public GameObject objDoubleRewardTipIcon;

        public ShowDoubleRewardsType m_currUIType;//当前按钮应指向的UI类别


        private long m_startTime;
        private long m_endTime;

        private DoubleRewardsType m_currRewardType;

        private int m_iUpdateFrequency = 60;//更新频率
        private int m_timerId = -1;
        // Use this for initialization
        private void Start()
        {

            objDoubleRewardTipIcon.SetActive(false);
            if (DoubleRewardTipManager.Instance.DoubleActivityList == null)
            {
                DoubleRewardTipManager.Instance.DoubleRewardReq(QueryCallback);
            }
            else
            {
                HandleData();
            }
        }

        private void QueryCallback(int errorCode, object extraObj, object customObj)
        {
            if (DoubleRewardTipManager.Instance.DoubleActivityList != null)
            {
                HandleData();
            }
            else
            {
                LogFact.Inst().LogError("UIDoubleRewardsTip: the data from server is null");
            }
        }

        void HandleData()
        {
            var doubleRewardList = DoubleRewardTipManager.Instance.DoubleActivityList;
            if (doubleRewardList == null)
            {
                LogFact.Inst().LogError(string.Format("DoubleRewardTipManager.Instance.DoubleActivityList is null"));
                return;
            }
            //开始时间小于当前时间,结束时间大于当前时间
            for (int i = 0; i != doubleRewardList.Count; ++i)
            {
                // Matches the enum's integer value against subType and uses only the first match;
                // with no match, the icon stays hidden as Start left it.
                if ((int)m_currUIType == doubleRewardList[i].subType)
                {
                    m_startTime = doubleRewardList[i].startTime;
                    m_endTime = doubleRewardList[i].endTime;
                    RefreshTipStatus();
                    break;
                }
            }
        }


        public void SetTipInfo(ShowDoubleRewardsType type)
        {
            m_currUIType = type;
        }

        //刷新显示
        public void RefreshTipStatus()
        {
            // Both ends are inclusive: with start 1000 and end 2000, a server time of 2000 shows
            // the icon and 2001 hides it.
            if (ServerTimerTool.ServerUtcNow >= m_startTime &&
                ServerTimerTool.ServerUtcNow <= m_endTime)
            {
                objDoubleRewardTipIcon.SetActive(true);
            }
            else
            {
                objDoubleRewardTipIcon.SetActive(false);
            }
            
        }

        private void EndTimer()
        {
            objDoubleRewardTipIcon.SetActive(false);
            if (m_timerId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
        }
    }

}
