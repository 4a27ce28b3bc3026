/*
 * Base class for activity page content panels. It stores the activity type and an optional network
 * callback, provides empty lifecycle hooks for subclasses to override, and formats an end time as
 * a countdown.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 活动页面内容模块的基类
    /// </summary>
	public class UIBaseActivity : MonoBehaviour
	{
        protected DictActivityTypeEnum m_type;
        protected Void_Bool m_netCallBack;

        public virtual void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            m_type = type;
            m_netCallBack = netCallBack;
        }

        public virtual void Release()
        {

        }

        public virtual void OnCoverPageOpen()
        {

        }

        public virtual void OnCoverPageRemove()
        {

        }

        /// <summary>
        /// An endTime of 0 means the activity has no end. Otherwise the gap to server time is
        /// treated as milliseconds and truncated to whole seconds: 90500 ms left gives 90. Zero or
        /// fewer seconds shows the ended text.
        /// </summary>
        public string GetStringCountDown(long endTime)
        {
            String strResult = null;
            if (endTime != 0)
            {
                long curTime = ServerTimerTool.ServerUtcNow;

                int time = (int)((endTime - curTime) * 0.001);
                if (time > 0)
                {
                    strResult = UICommon.TimeDescFormat(time);
                }
                else
                {
                    strResult = LanguageManager.Instance.GetText("activity", "TimeEnd");
                }
            }
            else
            {
                strResult = LanguageManager.Instance.GetText("activity", "TimeNoEnd");
            }
            return strResult;
        }
    }
}
