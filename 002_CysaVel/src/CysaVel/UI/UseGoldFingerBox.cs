/*
 * Dialog for the gold finger, which spends rubies for gold once or ten times. OpenUseGoldFingerBox
 * first requests the current usage counts from ShopManager and opens the box only on success;
 * DoOpen then calls Init, which shows either the use panel or, once today's count reaches the
 * maximum, a panel pointing to VIP. The click handlers check the count and the rubies before
 * calling ShopManager, and each success callback re-runs Init for fresh counts and opens
 * UseGoldSucceedPage with a type option that picks its one-time or ten-time layout.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UseGoldFingerBox : UIPage
    {
        public UILabel m_UseOneLb;
        public UILabel m_UseTenLb;
        public UILabel m_IsUseGoldFingerLb;
        public UILabel m_VipWithCriteLb;
        public UILabel m_TodayUse;
        public UILabel m_RubyNum;
        public UILabel m_CoinNum;
        public UILabel TimeOutLab;
        public UILabel UpLevelLab;
        public UILabel CheckVipBtnLab;
        public GameObject m_UseGold;
        public GameObject m_CheckVip;


        /// <summary>
        /// Copies of ShopManager's counts taken in Init; the click handlers test these copies, so
        /// they reflect the last Init.
        /// </summary>
        private int m_TodayHadBuyCount = 0;
        private int m_TodayMaxBuyCount = 0;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        public void Init()
        {
            m_TodayHadBuyCount = ShopManager.Instance.GoldFingerDayBuyCount;
            m_TodayMaxBuyCount = ShopManager.Instance.GoldFingerMaxBuyCount;
            // Reaching the daily maximum swaps the use panel for the VIP panel.
            if (m_TodayHadBuyCount >=  m_TodayMaxBuyCount)
            {
                m_CheckVip.SetActive(true);
                m_UseGold.SetActive(false);
                TimeOutLab.text = LanguageManager.Instance.GetText("shop", "useGlodOver");
                UpLevelLab.text = LanguageManager.Instance.GetText("shop", "useGoldvipup");
                CheckVipBtnLab.text = LanguageManager.Instance.GetText("shop", "checkvip");
            }
            else
            {
                m_CheckVip.SetActive(false);
                m_UseGold.SetActive(true);
                m_UseOneLb.text = LanguageManager.Instance.GetText("shop", "useGoldFingerOneTime");
                m_UseTenLb.text = LanguageManager.Instance.GetText("shop", "useGoldFingerTenTime");
                m_IsUseGoldFingerLb.text = LanguageManager.Instance.GetText("shop", "isUseGoldFinger");
                m_VipWithCriteLb.text = LanguageManager.Instance.GetText("shop", "VIPWithCrite");
                m_RubyNum.text = ShopManager.Instance.GoldFingerCurBuyCostRuby.ToString();
                m_CoinNum.text = ShopManager.Instance.GoldFingerCurBuyGetGold.ToString();

                // Passes today's count and then the maximum as the format arguments.
                m_TodayUse.text = string.Format(LanguageManager.Instance.GetText("shop", "todayHaveUsedCount"), m_TodayHadBuyCount, m_TodayMaxBuyCount);
            }
        }

        private void RreshData()
        {
            Init();
        }

        /// <summary>
        /// 点击十次
        /// </summary>
        public void OnClickTen()
        {
            // The same checks as OnClickOne: the daily count from the last Init, then the rubies
            // against ShopManager's current cost.
            if (m_TodayHadBuyCount >= m_TodayMaxBuyCount)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop","haveNoTime"));
            }
            else if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) < ShopManager.Instance.GoldFingerCurBuyCostRuby)
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
            else
            {
                ShopManager.Instance.UseGoldFingerTenTime(OnUseGoldTenCallBack);
            }
        }


        public void OnClickOne()
        {
            if (m_TodayHadBuyCount >= m_TodayMaxBuyCount)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop", "haveNoTime"));
            }
            else if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) < ShopManager.Instance.GoldFingerCurBuyCostRuby)
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
            else
            {
                ShopManager.Instance.UseGoldFinger(OnUseGoldCallBack);
            }
        }

        /// <summary>
        /// 点金成功回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        /// <param name="customObj"></param>
        public void OnUseGoldCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("expendMoney");
                RreshData();
                // For a single use, extraObj carries one UseGoldFingerInfo.
                ShopManager.UseGoldFingerInfo info = extraObj as ShopManager.UseGoldFingerInfo;
                UseGoldSucceedPage page = UIPageManager.Instance.OpenPage("Shop/UseGoldSucceedPage", "type=1") as UseGoldSucceedPage;
                if (page)
                {
                    int count = 1;
                    float critecount = info.criteOdds;
                    // criteOdds goes to the page as its crit value, which it compares with 1, 2
                    // and 3 to choose its effect.
                    page.Init(count, critecount, info.getGold);
                }
            }
        }

        /// <summary>
        /// 点金十次回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        /// <param name="customObj"></param>
        public void OnUseGoldTenCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("expendMoney");
                RreshData();
                // The ten-use reply is a list with one info per use: count is the list length,
                // critecount counts the entries whose isCrite() is true, and the gold is summed,
                // e.g. 10 entries of 500 gold, 2 of them crits, give 10, 2 and 5000.
                List<ShopManager.UseGoldFingerInfo> infoList = extraObj as List<ShopManager.UseGoldFingerInfo>;
                UseGoldSucceedPage page = UIPageManager.Instance.OpenPage("Shop/UseGoldSucceedPage", "type=2") as UseGoldSucceedPage;
                int count = infoList.Count;
                float critecount = 0;
                int goldNum = 0;
                foreach (ShopManager.UseGoldFingerInfo info in infoList)
                {
                    if (info.isCrite())
                    {
                        critecount += 1;
                    }
                    goldNum += info.getGold;
                }
                if (page)
                {
                    page.Init(count, critecount, goldNum);
                }
            }
        }

        public void OnCheckVip()
        {
            // Closes this box before opening the VIP page.
            Close();
            UIVipPage.CreatePage();
        }

        public static void OpenUseGoldFingerBox()
        {
            // The box opens only after this request returns errorCode 0, so Init runs after the
            // counts have been requested.
            ShopManager.Instance.CurUseGoldFingerTimes(delegate(int errorCode, object extraObj, object customObj)
            {
                if (errorCode == 0)
                {
                    UIPageManager.Instance.OpenPage("Shop/UseGoldFingerBox");
                }
            }
            );
        }
    }
}
