/*
 * Shows a world-boss lottery offer with a countdown. Init fills the page from a
 * WorldBossLotteryInfo and starts the timer. Update lowers the remaining time each frame and
 * drives the slider and the seconds label. When time runs out, it greys the draw button and
 * reveals the leave button. One draw request can be sent per Init, and leaving passes through a
 * confirm box before the scene is left.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIWorldBossGetLuckDragPage : UIPage
    {
        public UILabel m_GoodsNameLb;

        public UILabel m_LeftTimeLb;

        public UISlider m_TimeSlider;

        public UILabel m_TodayUseCountTitle;
        public UILabel m_TodayUseCount;

        public UILabel m_TotalrankLbTitle;
        public UILabel m_TotalrankLb;

        public UIButton m_LuckButton;

        public UIWidget m_GoodsWg;
        public GameObject m_leavebtn;

        WorldBossLotteryInfo m_info;

        /// <summary>
        /// Full countdown length, used as the divisor for the slider fraction.
        /// </summary>
        float maxLotteryTime;
        float m_LotteryTime;

        /// <summary>
        /// True while the countdown runs; Update does nothing once it is cleared.
        /// </summary>
        bool m_IsGo = false;
        /// <summary>
        /// Cleared after the single draw request, so later clicks are ignored until the next Init.
        /// </summary>
        bool m_IsGet = true;
        
        public void Init(WorldBossLotteryInfo info)
        {
            // The leave button stays hidden until the countdown ends.
            m_leavebtn.gameObject.SetActive(false);
            m_IsGet = true;
            
            m_info = info;

            // Both values start at EndTime, so the slider begins full at 1.
            maxLotteryTime = m_info.EndTime;
            m_LotteryTime = m_info.EndTime;
            m_IsGo = true;

            UITools.CleanParentChlid(m_GoodsWg.gameObject);
            // Rewards must hold at least one item, and only the first one is shown.
            ItemIcon itemIcon = IconFact.CreateItemIcon(info.Rewards[0]);
            UITools.AddChildAutoDepth(itemIcon.gameObject,m_GoodsWg);
            itemIcon.SetShowGoodsTip();
            m_GoodsNameLb.text = UICommon.GetItemName(info.Rewards[0]);

            m_TodayUseCountTitle.text = LanguageManager.Instance.GetText("worldboss","countTitle")+"：";
            m_TotalrankLbTitle.text = LanguageManager.Instance.GetText("worldboss","needRankTitle")+"：";
            
            m_TodayUseCount.text = m_info.Round.ToString();
            m_TotalrankLb.text = LanguageManager.Instance.GetText("worldboss","needRankDecs")+"： " + m_info.NeedRank;
        }

        public void OnClickBeginLuckDraw()
        {
            // A draw is sent only if none has been sent since Init and the info allows it;
            // otherwise the click is ignored.
            if (m_IsGet == true && m_info.IsCanLottery == true)
            {
                WorldBossManager.Instance.WorldBossLottery();

                m_IsGet = false;

                GetGray();
            }
            
        }

        /// <summary>
        /// Turns off the button's collider so it takes no clicks, greys its sprite and stops its
        /// scale tween; both a draw and expiry use it.
        /// </summary>
        void GetGray()
        {
            m_LuckButton.GetComponent<BoxCollider>().enabled = false;
            m_LuckButton.GetComponent<GraySprite>().SetGray(true);
            m_LuckButton.GetComponent<TweenScale>().enabled = false;
        }

        void Update()
        {
            if (m_IsGo)
            {
                ReFreshSlider();
            }
        }

        void ReFreshSlider()
        {
            // With EndTime 30, remaining time is 18 after 12 seconds, so the slider reads 0.6; the
            // label truncates, so 17.6 shows "17". If EndTime is 0 or less, the first frame takes
            // the expired branch and the division never runs.
            m_LotteryTime -= Time.deltaTime;

            if (m_LotteryTime <= 0)
            {
                m_IsGo = false;
                m_leavebtn.gameObject.SetActive(true);
                m_TimeSlider.value = 0;
                m_LeftTimeLb.text = LanguageManager.Instance.GetText("worldboss","overtime");
                
                GetGray();
            }
            else
            {
                float value = m_LotteryTime/maxLotteryTime;
                m_TimeSlider.value = value;
                m_LeftTimeLb.text = ((int)m_LotteryTime).ToString();
            }

            
        }

        public void LeaveWorldBoss()
        {
            OnLeaveClick();
        }

        void OnLeaveClick()
        {
            string confirmWord = LanguageManager.Instance.GetText("common","OKSpace");
            string cancelWord = LanguageManager.Instance.GetText("common","cancelSpace");
            string title = LanguageManager.Instance.GetText("common","notice");
            string desc = string.Format(LanguageManager.Instance.GetText("common","clickLevae"));
            BoxManager.intance.CreateTextTipWithTitle(confirmWord,
                                                      cancelWord,title,
                                                      desc,
                                                      LeaveCallBack,false);
        }

        /// <summary>
        /// Only a confirmed choice leaves the scene; a cancel does nothing here.
        /// </summary>
        void LeaveCallBack(bool done)
        {
            if (done == true)
            {
                UII_LeaveBtn.LeaveScene();
            }
        }
    }
}
