/*
 * On Open, finds the UII_CountDownBar under the root object and hands it the start and end
 * timestamps given at construction. If the component is missing, it logs an error instead.
 */
using Battle;
using UnityEngine;

using Battle.Engine;

namespace CysaVel
{
    /**倒计时控件的控制器**/
    public class CountDownCtrl : UIBaseCtrl
    {
        private UII_CountDownBar uiiCount;  //控件

        long m_startTime;     //起始时间戳。当前
        long m_endTime;        //结束时间戳

        public CountDownCtrl(GameObject aRootGo, long startTime, long endTime)
            : base(aRootGo)
        {
            m_startTime = startTime;
            m_endTime = endTime;
        }

        public override void Open()
        {
            base.Open();

            // The lookup happens on each Open, not at construction, so the bar must be under the
            // root by then.
            uiiCount = rootGo.GetComponentInChildren<UII_CountDownBar>();
            if(null != uiiCount)
            {
                uiiCount.Open(m_startTime, m_endTime);
            }
            else
            {
                LogFact.Inst().LogError("uiiCount in script CountDownCtrl is null");
            }
        }

        public override void Close()
        {
        }

    }
}
