/*
 * Previews what resetting a hero would give back, and performs the reset after confirmation.
 * InitData fills the hero icon and labels, then asks HeroManager for the preview, which arrives in
 * LoadReward. There, the gold entry is split off and shown as a number, while the remaining
 * rewards become item icons in the grid. OnBtnConfirm only acts once a preview has been stored,
 * and sends the reset with the same list of parts used for the preview. A successful reset shows
 * the rewards, refreshes ZhenRongMainPage and closes this page.
 */
using UnityEngine;
using System.Collections.Generic;


namespace CysaVel.UI
{
    public class UIHerosBreakDownController
    {
        UIHerosBreakDownPage m_page;

        /// <summary>
        /// If the open fails or returns another page type, an error is logged and m_page is left
        /// null.
        /// </summary>
        public void OpenPage()
        {
            this.m_page = UIPageManager.Instance.OpenPage("HerosBreakDown/UIHerosBreakDownPage", string.Empty) as UIHerosBreakDownPage;

            if (null == this.m_page)
            {
                LogFact.Inst().LogError(string.Format("UIHerosBreakDownController OpenPage Error!"));
                return;
            }
        }
    }

    public class UIHerosBreakDownPage : UIPage
    {
        public UIWidget m_widgetHeroIcon;

        public UISprite m_spHeroType;

        public UILabel m_lbLevel;

        public UILabel m_lbNameAndQuality;

        public UILabel m_lbFightForce;

        public UILabel m_lbIntroduction;

        public UILabel m_lbResultTitle;

        public UILabel m_lbselection;

        public UILabel m_lbBtnConfirm;

        public UIGrid m_grid;

        public UIScrollView m_scroll;

        public UILabel m_lbHint;

        public UILabel m_lbBackCoin;

        public UILabel m_lbCoinCount;

        /// <summary>
        /// Holds the last preview list. Genreate is given a copy, so it keeps the gold entry as
        /// well as the item rewards.
        /// </summary>
        public List<Reward> m_list;

        /// <summary>
        /// Set by InitData and read by the preview and reset requests, so both depend on InitData
        /// having run with a non-null hero.
        /// </summary>
        Hero m_hero;

        /// <summary>
        /// The parts of the hero to reset. GetSelectionValue rebuilds this list before every
        /// preview request.
        /// </summary>
        List<HeroResetEnum> m_heroResetList;


        /// <summary>
        /// Same open as the controller, but returns the page, which is null when the open fails or
        /// yields another type.
        /// </summary>
        public static UIHerosBreakDownPage CreatePage()
        {
            UIHerosBreakDownPage page = UIPageManager.Instance.OpenPage("HerosBreakDown/UIHerosBreakDownPage", string.Empty) as UIHerosBreakDownPage;

            return page;
        }


        protected override void DoOpen()
        {
            base.DoOpen();

            InitText();
        }



        private void InitText()
        {
            m_lbIntroduction.text = LanguageManager.Instance.GetText("herosBreakDown", "introduction");
            m_lbResultTitle.text = LanguageManager.Instance.GetText("herosBreakDown", "resultTitle");
            m_lbselection.text = LanguageManager.Instance.GetText("herosBreakDown", "resultSelection");
            m_lbBtnConfirm.text = LanguageManager.Instance.GetText("herosBreakDown", "confirmBreakDown");
            m_lbHint.text = LanguageManager.Instance.GetText("herosBreakDown", "notResetHint");
            m_lbBackCoin.text = LanguageManager.Instance.GetText("herosBreakDown", "backCoin");
        }



        #region 初始化数据 --- InitData()

        public void InitData(Hero hero)
        {
            // A null hero is only logged. The page keeps any earlier hero, and no preview is
            // requested.
            if (hero != null)
            {
                m_hero = hero;

                UITools.CleanParentChlid(m_widgetHeroIcon.gameObject);
                HeroIcon icon = IconFact.CreateHeroIcon(hero);
                UITools.AddChildAutoDepth(icon.gameObject, m_widgetHeroIcon);

                m_lbLevel.text = string.Format(LanguageManager.Instance.GetText("herosBreakDown", "level"), hero.Level);
                m_lbNameAndQuality.text = UICommon.GetHeroNameByStarAndQua(hero, -1, -1);
                m_lbFightForce.text = string.Format(LanguageManager.Instance.GetText("herosBreakDown", "fightForce"), hero.FightPower.BaseValue);
                m_spHeroType.spriteName = UICommon.GetHeroTypeSprite(hero.Model.careerId);

                GetRewardList();
            }
            else
            {
                LogFact.Inst().LogError(string.Format("hero is null"));
            }
        }



        public void GetRewardList()
        {
            // The reset list must be built before the query, because the query sends it.
            GetSelectionValue();
            HeroManager.Instance.QueryResetHeroGet(m_hero.Id, m_heroResetList, LoadReward);
        }



        public void LoadReward(int errorCode, Hero hero, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> list = extraObj as List<Reward>;
                // Stored even when null or empty, because OnBtnConfirm treats the two differently:
                // null means no usable preview, and empty means there is nothing to reset.
                m_list = list;

                if (list != null && list.Count > 0)
                {
                    m_lbHint.gameObject.SetActive(false);

                    HeroRestGet r = HeroRestGet.Genreate(new List<Reward>(list));
                    m_lbCoinCount.text = r.golds.ToString();

                    for (int i = 0; i < r.showItems.Count; ++i)
                    {
                        ItemIcon icon = IconFact.CreateItemIcon((Item)r.showItems[i], false);
                        UITools.AddChildSafe(icon.gameObject, m_grid.gameObject);
                        icon.SetShowGoodsTip();
                        // Item icons are shown at three quarters of their normal size.
                        icon.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                        icon.gameObject.AddComponent<UIDragScrollView>();
                        icon.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scroll;
                    }

                    m_grid.GetComponent<UIGrid>().Reposition();
                }
                else
                {
                    // With no rewards, the not-reset hint is shown and no icons are added.
                    m_lbHint.gameObject.SetActive(true);
                }
            }
        }


        public void GetSelectionValue()
        {
            // The list depends on no input, so every preview and every reset covers these same six
            // parts.
            m_heroResetList = new List<HeroResetEnum>();
            m_heroResetList.Add(HeroResetEnum.LEVEL);
            m_heroResetList.Add(HeroResetEnum.QUALITY);
            m_heroResetList.Add(HeroResetEnum.STAR);
            m_heroResetList.Add(HeroResetEnum.CHONGXUE);
            m_heroResetList.Add(HeroResetEnum.SKILL);
            m_heroResetList.Add(HeroResetEnum.XINJUE);
        }


        public void OnBtnConfirm()
        {
            // Nothing happens until a successful preview has stored a list.
            if (m_list == null)
            {
                return;
            }

            if (m_list.Count <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("herosBreakDown", "heroIsInit"));
                return;
            }

            string ok = LanguageManager.Instance.GetText("common", "OK");
            string cancel = LanguageManager.Instance.GetText("common", "cancel");
            string title = LanguageManager.Instance.GetText("herosBreakDown", "resetTitle");
            string text = LanguageManager.Instance.GetText("herosBreakDown", "resetContent");

            // The reset request is sent only if the player confirms in the dialog.
            BoxManager.intance.CreateTextTipWithTitle(ok, cancel, title, text, (confirm) =>
                {
                    if (confirm)
                    {
                        HeroManager.Instance.ResetHero(m_hero.Id, m_heroResetList, ResetCallBack);
                    }
                });
        }


        public void ResetCallBack(int errorCode, Hero hero, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> list = extraObj as List<Reward>;

                // The page stays open when the reset fails or returns no rewards.
                if (list != null && list.Count > 0)
                {
                    BoxManager.intance.CreatGetRewardPage(list);
                    ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
                    page.HeroResetRefresh();

                    Close();
                }
            }
        }

        #endregion --- InitData()



        public void OnBtnShowRule()
        {
            // Reuses the world boss rule box, and selects this page's rules with
            // type=herosBreakDown.
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=herosBreakDown");
        }

        /// <summary>
        /// Splits a reward list into a gold amount and the items to display.
        /// </summary>
        private class HeroRestGet
        {
            public List<Reward> showItems;
            public int golds;

            public static HeroRestGet Genreate(List<Reward> rewards)
            {
                HeroRestGet r = new HeroRestGet();
                // Scans from the end and stops at the first Player-class entry with ObjId 1, so at
                // most one such entry is removed. For example, [itemA, gold 500, itemB] gives
                // golds 500 and showItems [itemA, itemB]. With no match, golds stays 0 and every
                // entry is shown.
                for(int i = rewards.Count -1;i >= 0; --i)
                {
                    if (rewards[i].ClassId == (int)DictClassEnum.Player && rewards[i].ObjId == 1)
                    {
                        r.golds = rewards[i].Num;
                        rewards.RemoveAt(i);
                        break;
                    }
                }

                r.showItems = rewards;
                return r;
            }
        }
    }
}
