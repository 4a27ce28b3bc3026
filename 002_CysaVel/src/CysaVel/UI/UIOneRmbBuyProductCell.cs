/*
 * Draws one crowdfunding product card: item icon, price, overall purchase progress, the player's
 * own count, and either a live countdown with a buy button or the next-open time and end tips.
 * Init chooses the state by comparing the product's start and end times with ServerUtcNow. During
 * the sale window it starts a timer that calls UpdateTime every second. Once the end time passes,
 * the timer is removed and the end callback runs. The buy and gift buttons open the chose page and
 * the gift box with option strings that carry the product's fields.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIOneRmbBuyProductCell : MonoBehaviour
    {
        public UILabel m_countDownWord;
        public UILabel m_oneRmbBuyWord;
        public UILabel m_buttonWord;
        public UILabel m_endedWord;
        public UILabel m_nextOpenTimeWord;
        public UILabel m_rewardTipWord;
        public UILabel m_checkRewardWord;
        public UILabel m_getRewardTipWord;
        public UILabel m_noNextTipWord;

        public UILabel m_countDown;
        public UILabel m_price;
        public UILabel m_productName;
        public UILabel m_sliderCount;

        public UILabel m_myBuyedCount;
        public UILabel m_nextOpenTime;

        public UISlider m_slider;
        public UIWidget m_productRoot;
        public GameObject m_buyBtn;
        public GameObject m_rewardTipRoot;

        private ItemDetail m_info;
        private int m_timerId;
        /// <summary>
        /// m_endCallback is called when the countdown reaches the end time.
        /// </summary>
        private Void_Void m_endCallback;

        public void Init(ItemDetail info,Void_Void endCB)
        {
            m_endCallback = endCB;
            m_info = info;
            m_countDownWord.text = LanguageManager.Instance.GetText("activity", "showResultCD");
            m_oneRmbBuyWord.text = LanguageManager.Instance.GetText("activity", "oneRmbBuy") + ":";
            m_buttonWord.text = LanguageManager.Instance.GetText("activity", "buyORBnow");
            m_endedWord.text = LanguageManager.Instance.GetText("activity", "TimeEnd");
            m_nextOpenTimeWord.text = LanguageManager.Instance.GetText("activity", "nextActivityOpenTime");
            m_rewardTipWord.text = LanguageManager.Instance.GetText("activity", "oneRmbBuyRewardTip");
            m_getRewardTipWord.text = LanguageManager.Instance.GetText("activity", "oneRmbBuyEndTip");

            Reward buyReward = new Reward(info.selectedItem.classId, info.selectedItem.objId,
                info.selectedItem.number);
            ItemIcon item = IconFact.CreateRewardItemIcon(buyReward,false,null);
            item.SetShowGoodsTip();
            UITools.AddChildAutoDepth(item.gameObject, m_productRoot);
            item.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);

            m_price.text = info.money.ToString();
            m_productName.text = UICommon.GetItemName(buyReward);
            m_sliderCount.text = info.allBuyCount.ToString() + "/" + info.allCount.ToString();
            // Progress is capped at 1, so 30 of 100 gives 0.3 and 150 of 100 gives 1. If allCount
            // is 0, the float division gives infinity or NaN; both fail the < 1 test, so the bar
            // shows full.
            float showProcess = ((float)info.allBuyCount / (float)info.allCount);
            showProcess = showProcess < 1 ? showProcess : 1;
            m_slider.value = showProcess;
            m_myBuyedCount.text = string.Format(LanguageManager.Instance.GetText("activity", "myBuyedCount"), info.personalBuyCount);
            m_checkRewardWord.text = string.Format(LanguageManager.Instance.GetText("activity", "NGiftCanGet"), info.personalBuyCount);

            // Both comparisons are strict, so a time exactly equal to start or end falls into the
            // not-on-sale branch.
            if (info.startTime < ServerTimerTool.ServerUtcNow && info.endTime > ServerTimerTool.ServerUtcNow)
            {
                m_endedWord.text = string.Empty;
                m_noNextTipWord.text = string.Empty;
                m_getRewardTipWord.gameObject.SetActive(false);
                m_buyBtn.SetActive(true);
                m_nextOpenTimeWord.gameObject.SetActive(false);
                // A 1000 ms timer drives UpdateTime; its id is kept so UpdateTime and OnDestroy
                // can remove it.
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTime, true, false, true);
            }
            else
            {
                m_countDown.text = string.Empty;
                m_countDownWord.text = string.Empty;
                m_buyBtn.SetActive(false);
                if (info.startTime > ServerTimerTool.ServerUtcNow)
                {
                    m_noNextTipWord.text = string.Empty;
                    m_nextOpenTimeWord.gameObject.SetActive(true);
                    var beginTime = ServerTimerTool.UtcToDateTime(info.startTime);
                    // Hour, minute and second are joined without padding, so 9:05:00 is shown as
                    // 9:5:0.
                    m_nextOpenTime.text = beginTime.Month + LanguageManager.Instance.GetText("time", "month") + beginTime.Day + LanguageManager.Instance.GetText("time", "day2") +
                                          " " + beginTime.Hour + ":" + beginTime.Minute + ":" + beginTime.Second;
                }
                else
                {
                    m_noNextTipWord.text = LanguageManager.Instance.GetText("activity", "jingqingqidai");
                    m_nextOpenTimeWord.gameObject.SetActive(false);
                }

                // Outside the sale window, the claim tip replaces the reward tip only when the
                // player bought at least once and hasGetJoinReward is still 0.
                if (info.personalBuyCount > 0 && info.hasGetJoinReward == 0)
                {
                    m_getRewardTipWord.gameObject.SetActive(true);
                    m_rewardTipRoot.SetActive(false);
                }
                else
                {
                    m_getRewardTipWord.gameObject.SetActive(false);
                    m_rewardTipRoot.SetActive(true);
                }
            }
        }

        private void UpdateTime(string str)
        {
            if (m_info.endTime > ServerTimerTool.ServerUtcNow)
            {
                // The millisecond difference is cast to int and then divided by 1000, so 90500 ms
                // shows as 90 seconds.
                m_countDown.text = UICommon.DivisionTimeDescFormat((int)(m_info.endTime - ServerTimerTool.ServerUtcNow) / 1000, ":");
            }
            else
            {
                // The timer is removed before the callback runs, so the callback fires once per
                // card.
                TimerFactory.GetInstance().Remove(m_timerId);
                if (m_endCallback != null)
                {
                    m_endCallback();
                }
            }
        }

        public void OnBuyBtn()
        {
            // Builds options such as "class=1&obj=2&num=3&index=0", which UIOneRmbBuyChosePage
            // parses back into a Reward and a product index.
            UIPageManager.Instance.OpenPage("Activity/OneRmbBuy/UIOneRmbBuyChosePage",
                "class=" + m_info.selectedItem.classId + "&obj=" + m_info.selectedItem.objId + "&num=" +
                m_info.selectedItem.number + "&index=" + m_info.index, true);
        }

        public void OnCheckGiftBtn()
        {
            UIPageManager.Instance.OpenPage("Activity/OneRmbBuy/UIOneRmbBuyGiftBox",
                "index=" + m_info.index, true);
        }

        /// <summary>
        /// Removing the timer here stops ticks from reaching a destroyed card.
        /// </summary>
        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }
    }
}
