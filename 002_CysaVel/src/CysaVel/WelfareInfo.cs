/*
 * Client-side copies of the welfare activity messages. WelfareData takes the server's
 * SCGetWelfareActivityInfo and wraps each of its items in a WelfareInfo; UIWelfareActivity and
 * UIWelfareCell read these through ActivityManager. A null message in either constructor only logs
 * an error and leaves every property at its default, so itemList stays null in that case.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 福利信息
    /// </summary>
    public class WelfareData
    {
        /// <summary>
        /// 转化SCGetWelfareActivityInfo到WelfareData
        /// </summary>
        /// <param name="data"></param>
        public WelfareData(SCGetWelfareActivityInfo data)
        {
            if (null != data)
            {
                this.activityId = data.activityId;
                this.startTime = data.startTime;
                this.endTime = data.endTime;
                this.itemList = new List<WelfareInfo>();
                // Keeps the server's order; UIWelfareCell addresses entries by their position in
                // this list.
                for(int index = 0;index != data.itemList.Count;index++)
                {
                    WelfareInfo info = new WelfareInfo(data.itemList[index]);
                    this.itemList.Add(info);
                }
            }
            else
            {
                LogFact.Inst().LogError(String.Format("SCGetWelfareActivityInfo is null."));
            }
        }

        /// <summary>
        /// 活动id
        /// </summary>
        public string activityId
        {
            get;
            set;
        }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public long startTime
        {
            get;
            set;
        }

        /// <summary>
        /// 活动结束时间
        /// </summary>
        public long endTime
        {
            get;
            set;
        }

        public List<WelfareInfo> itemList
        {
            get;
            set;
        }

    }

    /// <summary>
    /// 福利信息
    /// </summary>
    public class WelfareInfo
    {
        /// <summary>
        /// 将WelfareActivityItem转化为WelfareInfo
        /// </summary>
        /// <param name="info"></param>
        public WelfareInfo(CysaVel.PB.WelfareActivityItem info)
        {
            if (null != info)
            {
                // The entry's own index as sent by the server. UIWelfareCell sends it back when
                // claiming, separately from the list position.
                this.index = info.index;
                this.strTitle = info.strTitle;
                this.strContent = info.strContent;
                this.iHaveReceiveTimes = info.iHaveReceiveTimes;
                // Claim limit; UIWelfareCell shows received/limit only when this is above 1.
                this.iLimitTimes = info.iLimitTimes;
                // UIWelfareCell compares this against WelfareActivityConditionEnum values to
                // choose between the tip, the claim button and the claimed button.
                this.condition = info.condition;
                // Reward items shown by UIWelfareCell: the first gets an icon, and all of them are
                // listed by name and count.
                this.rewardList = info.rewardList;
            }
            else
            {
                LogFact.Inst().LogError(String.Format("WelfareActivityItem is null."));
            }
        }

        public int index
        {
            get;
            set;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string strTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string strContent
        {
            get;
            set;
        }

        public int iHaveReceiveTimes
        {
            get;
            set;
        }

        public int iLimitTimes
        {
            get;
            set;
        }

        /// <summary>
        /// 按钮状态
        /// </summary>
        public int condition
        {
            get;
            set;
        }

        public List<CysaVel.PB.SelectedItem> rewardList
        {
            get;
            set;
        }

    }
}
