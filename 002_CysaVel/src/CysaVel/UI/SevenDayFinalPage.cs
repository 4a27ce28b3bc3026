/*
 * Shows the final stage of a seven-day event. SetData fills the progress labels, the reward icon
 * and the description list from the caller's tier list, then picks a button from the claim flag,
 * the progress and the server time. When the event has not ended, SetData turns on isShowTime, and
 * Update then redraws a countdown each frame through SetTimeLab. Once the end time passes, Update
 * switches to the claim or disabled button according to curGetLevel. OnClickGet asks
 * SevenDayManager for the reward, and GetCallBack shows the granted items. SetData must run before
 * Update can show anything, since m_endTime starts at zero.
 */
using CysaVel.PB;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class SevenDayFinalPage : UIPage
    {
        public UIWidget m_giftAnchor;
        public List<UILabel> m_topLabel;
        public UILabel m_timeLabel;
        public UILabel m_btnLabel;
        public UILabel m_btnlabel1;
        public GameObject m_getBtn;
        public GameObject m_noBtn;
        public GameObject m_getOkPic;
        public List<UILabel> m_noticeLabel;
        public GameObject m_curLabObj;
        public GameObject m_nextLabObj;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public UILabel m_noticeTitle;
        /// <summary>
        /// Number of description labels SetData clones, read with the keys des1 and des2.
        /// </summary>
        private int desNum = 2;
        /// <summary>
        /// End of the countdown, in the same units as ServerTimerTool.ServerUtcNow; it stays zero
        /// until SetData runs, which keeps Update idle.
        /// </summary>
        private long m_endTime;
        private long m_lastTime;
        private bool isShowTime;
        private bool isCanGet;
        /// <summary>
        /// Number of tiers reached, set by SetData and read by Update to choose the button when
        /// time runs out.
        /// </summary>
        private int curGetLevel;

        private void Update()
        {
            // Runs only after SetData has chosen the countdown branch. While time remains, the
            // remainder is redrawn; once the end has passed, the timer hides and isShowTime
            // clears, so the else branch runs only once.
            if (this.isShowTime && this.m_endTime > 0L)
            {
                long serverUtcNow = ServerTimerTool.ServerUtcNow;
                if (serverUtcNow <= this.m_endTime)
                {
                    this.m_lastTime = this.m_endTime - serverUtcNow;
                    this.SetTimeLab();
                }
                else
                {
                    // If no tier was reached, the disabled button stays; otherwise the claim
                    // button replaces it, matching the rule SetData uses for an event that has
                    // already ended.
                    if (this.curGetLevel == 0)
                    {
                        this.m_noBtn.SetActive(true);
                        this.m_timeLabel.gameObject.SetActive(false);
                        this.isShowTime = false;
                    }
                    else
                    {
                        this.m_noBtn.SetActive(false);
                        this.m_getBtn.SetActive(true);
                        this.m_timeLabel.gameObject.SetActive(false);
                        this.isShowTime = false;
                    }
                }
            }
        }
         

        /// <summary>
        /// Splits m_lastTime, read as milliseconds, into days, hours, minutes and seconds, padding
        /// the last three to two digits. Example: 90061000 gives 1 day, "01", "01", "01". The
        /// bracketed hex codes are NGUI colour tags around the time and the trailing text.
        /// </summary>
        private void SetTimeLab()
        { 
            long days = this.m_lastTime / 86400000L;
            long hours = this.m_lastTime % 86400000L / 3600000L;
            string hourText = hours.ToString();
            if (hours < 10L)
            {
                hourText = "0" + hourText;
            }
            long minutes = this.m_lastTime % 3600000L / 60000L;
            string minuteText = minutes.ToString();
            if (minutes < 10L)
            {
                minuteText = "0" + minuteText;
            }
            long seconds = this.m_lastTime % 60000L / 1000L;
            string secondText = seconds.ToString();
            if (seconds < 10L)
            {
                secondText = "0" + seconds;
            }
            this.m_timeLabel.text = string.Concat(new object[]
            {
                "[6fff94]",
                days,
                LanguageManager.Instance.GetText("CommonLangue", "day"),
                hourText,
                LanguageManager.Instance.GetText("CommonLangue", "hour"),
                minuteText,
                LanguageManager.Instance.GetText("CommonLangue", "min"),
                secondText,
                LanguageManager.Instance.GetText("CommonLangue", "second"),
                "[-][ffeabf]",
                LanguageManager.Instance.GetText("CommonLangue", "seveneday1"),
                "[-]"
            });
    }
    
        protected override void DoOpen()
        {
            base.DoOpen();
            this.m_btnLabel.text = LanguageManager.Instance.GetText("fuben", "get");
            this.m_btnlabel1.text = LanguageManager.Instance.GetText("fuben", "get");
        }

        /// <summary>
        /// Counts the tiers whose target1 is at most okNum. SetData uses this count as an index
        /// into info, so it finds the last reached tier and the next one only when targets ascend.
        /// Example: targets 10, 20 and 30 with okNum 25 give 2.
        /// </summary>
        private int GetCurPer(List<SevenDayManager.SevenDayCellInfo> info, int okNum)
        {
            List<int> targets = new List<int>();
            foreach (SevenDayManager.SevenDayCellInfo current in info)
            {
                targets.Add(current.target1);
            }
            int reachedCount = 0;
            for (int i = 0; i < targets.Count; i++)
            {
                if (okNum >= targets[i])
                {
                    reachedCount++;
                }
            }
            return reachedCount;
        }

        public void SetData(int okNum, int totalNum, bool isGet, long endTime, List<SevenDayManager.SevenDayCellInfo> info)
        {
            this.m_noticeTitle.text = LanguageManager.Instance.GetText("lastZh", "desLab");
            // The countdown ends one day before the given end time, with a day taken as 86400000,
            // as in SetTimeLab.
            this.m_endTime = endTime - 86400000L;
            int count = info.Count;
            int reachedCount = this.GetCurPer(info, okNum);
            this.curGetLevel = reachedCount;
            int curRewardNum = 0;
            int nextRewardNum = 0;
            int nextTarget = 0;
            // reachedCount is the number of tiers reached: the current reward comes from the last reached
            // tier and the next target from the following tier. An empty info list would throw at
            // index 0.
            if (reachedCount > 0)
            {
                curRewardNum = info[reachedCount - 1].m_items[0].Num;
                if (reachedCount == info.Count)
                {
                    this.m_nextLabObj.gameObject.SetActive(false);
                }
                else
                {
                    nextRewardNum = info[reachedCount].m_items[0].Num;
                    nextTarget = info[reachedCount].target1;
                }
            }
            else
            {
                nextRewardNum = info[reachedCount].m_items[0].Num;
                nextTarget = info[reachedCount].target1;
            }
            // m_topLabel needs at least six entries. Example: okNum 25 of totalNum 40 shows 25/40
            // and a current share of 62, because the int cast truncates 62.5. The next tier's
            // target is shown as a share of totalNum in the same way.
            this.m_topLabel[0].text = LanguageManager.Instance.GetText("sevenDay", "curPerLab");
            this.m_topLabel[1].text = okNum.ToString() + "/" + totalNum.ToString();
            this.m_topLabel[2].text = LanguageManager.Instance.GetText("sevenDay", "curCanGet");
            this.m_topLabel[3].text = string.Format(LanguageManager.Instance.GetText("sevenDay", "curPerNum"), curRewardNum, (int)((float)okNum / totalNum * 100f));
            this.m_topLabel[4].text = LanguageManager.Instance.GetText("sevenDay", "nextGet");
            this.m_topLabel[5].text = string.Format(LanguageManager.Instance.GetText("sevenDay", "need"), nextRewardNum, (int)((float)nextTarget / totalNum * 100f));
            // If the reward was already claimed, the claimed picture shows. Full progress shows
            // the claim button. Otherwise, after the shortened end time, the claim button appears
            // if any tier was reached; before that time the disabled button stays and Update runs
            // the countdown.
            if (isGet)
            {
                this.m_getOkPic.SetActive(true);
                this.m_timeLabel.gameObject.SetActive(false);
                this.isShowTime = false;
            }
            else
            {
                if (okNum >= totalNum)
                {
                    this.m_getBtn.SetActive(true);
                    this.m_timeLabel.gameObject.SetActive(false);
                    this.isShowTime = false;
                }
                else
                {
                    long serverUtcNow = ServerTimerTool.ServerUtcNow;
                    if (serverUtcNow >= this.m_endTime)
                    {
                        if (reachedCount == 0)
                        {
                            this.m_noBtn.SetActive(true);
                            this.m_timeLabel.gameObject.SetActive(false);
                            this.isShowTime = false;
                        }
                        else
                        {
                            this.m_getBtn.SetActive(true);
                            this.m_timeLabel.gameObject.SetActive(false);
                            this.isShowTime = false;
                        }
                    }
                    else
                    {
                        this.m_noBtn.SetActive(true);
                        this.isShowTime = true;
                    }
                }
            }
            // The gift icon always shows the first reward of the last tier in info.
            Reward reward = info[count - 1].m_items[0];
            ItemIcon itemIcon = IconFact.CreateRewardItemIcon(reward, false, null);
            itemIcon.SetShowGoodsTip();
            UITools.AddChildSafeAutoDepth(itemIcon.gameObject, this.m_giftAnchor);
            // Each description is a clone of m_noticeLabel[0], parented under the grid and then
            // activated, so the template itself can stay hidden.
            for (int i = 0; i < this.desNum; i++)
            {
                UILabel descLabel = UnityEngine.Object.Instantiate<UILabel>(this.m_noticeLabel[0]);
                string key = "des" + (i + 1).ToString();
                descLabel.text = LanguageManager.Instance.GetText("sevenDay", key);
                UITools.AddChildSafe(descLabel.gameObject, this.m_grid.gameObject);
                descLabel.gameObject.SetActive(true);
            }
            // Resets the scroll view, repositions the grid now, and flags another pass on the
            // grid's next update after the new children are added.
            this.m_scrollView.ResetPosition();
            this.m_grid.Reposition();
            this.m_grid.repositionNow = true;
        }

        public void OnClickGet()
        {
            // Requests the reward with argument 0 and routes the result to GetCallBack.
            SevenDayManager.Instance().GetReward(0, new LogicDelegate(this.GetCallBack), null);
        }

        public void GetCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only error code 0 is handled. extraObj is then read as a list of SingleObject, whose
            // class id, object id and count become Reward entries for the popup, and the claimed
            // picture replaces the claim button.
            if (errorCode == 0)
            {
                List<SingleObject> objects = extraObj as List<SingleObject>;
                List<Reward> rewards = new List<Reward>();
                foreach (SingleObject current in objects)
                { 
                  rewards.Add(new Reward(current.classId, current.objId, current.valNum));
                }
                BoxManager.intance.CreatGetRewardPage(rewards);
                this.m_getBtn.SetActive(false);
                this.m_getOkPic.SetActive(true);
            }
        }

        
    }
}
