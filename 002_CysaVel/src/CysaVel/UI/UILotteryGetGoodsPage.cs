/*
 * Shows the rewards of one lottery draw, reveals them one at a time, and lets the player leave or
 * draw again of the same kind. Each Init overload records the draw type and whether it was a
 * single draw, sets the cost labels, then builds the background effect and reward cells before
 * starting the reveal. Cells appear one per timer tick; a hero reward pauses the sequence, opens
 * the hero page, and the sequence resumes when that page is removed. PageIsDone stays false while
 * cells are still being revealed and becomes true once the last one is shown or a hero page opens.
 * A repeat draw runs through the lottery or limited-hero managers, and their success callbacks
 * call Init again on this same page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UILotteryGetGoodsPage : UIPage
    {
        /// <summary>
        /// IsRubyType treats LOTTERYGOLD and BigDial as the gold-style layout, and every other
        /// value, NONE included, as the ruby-style layout.
        /// </summary>
        public enum LotteryGetType
        {
            NONE,
            LOTTERYGOLD, // 抽普通
            LOTTERYRUBY,// 抽钻石
            LimiHeoRuby,//抽取限定名将抽取
            BigDial//转盘
        }

        public UIGrid m_Grid;
        public GameObject m_ShowGrid;
        public UILabel m_BackLb;
        public UILabel m_TenLb;
        public GameObject m_Ten;
        public GameObject m_Close;
        public GameObject m_tenBtN;
        public UISprite m_EcomSP;
        public UILabel m_NeedTenCount;
        public UIWidget m_TopWg;
        public GameObject m_Effec;
        public UISprite m_Bg;
        public GameObject m_heroOrder;
        public UILabel m_heroorderlb;
        /// <summary>
        /// True when the current result came from the single-reward Init; it picks the single or
        /// ten-draw cost and request.
        /// </summary>
        bool m_IsOne = false;
        LotteryGetType m_Type = LotteryGetType.NONE;
        /// <summary>
        /// Reward cells in reveal order; m_curAniIndex walks this list.
        /// </summary>
        List<UILotteryGetCell> m_Anis = new List<UILotteryGetCell>();
        /// <summary>
        /// Hidden placeholder cells in m_Grid, parallel to m_Anis by index, filled only for
        /// gold-style types; their laid-out positions are where the visible cells move to.
        /// </summary>
        List<UILotteryGetCell> m_Emptys = new List<UILotteryGetCell>();
        /// <summary>
        /// Rewards handed to PushPayManager once the reveal finishes.
        /// </summary>
        private List<Reward> m_pushRewards;

        protected override void DoOpen()
        {
            // PageIsDone is cleared here and again in InitSetAni, so it stays false until the
            // reveal completes.
            base.DoOpen();
            PageIsDone = false;
            List<TopBar.TopType> topTypes = new List<TopBar.TopType>() { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
            UICommon.CreatTopBar(topTypes, m_TopWg.GetComponent<UIWidget>());
            // The shared back button then runs the same logic as the page's own back button.
            m_backBtnCallback = OnClcikBack;
        }

        /// <summary>
        /// Index of the next cell in m_Anis to reveal.
        /// </summary>
        int m_curAniIndex = 0;
        /// <summary>
        /// Entry point for a multi-reward draw. isFist skips the fade-in of the action buttons.
        /// </summary>
        public void Init(List<Reward> rewards, LotteryGetType t, bool isFist = false)
        {
            m_pushRewards = rewards;
            m_IsOne = false;
            m_Type = t;
            SetBaseData();
            // Setup runs in a fixed order. Labels come first, then the effect, then the cells, and
            // the cells start the reveal coroutine themselves.
            CreatEffect();
            CreatReward(rewards);
            if (!isFist)
            {
                // The button delay matches the reveal time. For ten rewards at 200 ms each, 0.8 +
                // 10 × 0.2 = 2.8 s, so the buttons fade in just after the last cell, which appears
                // at 0.8 + 9 × 0.2 = 2.6 s.
                float dur = 0.8f + rewards.Count * (m_GoodsShowTime / 1000f);
                AddBtnAni(dur);
            }
        }

        /// <summary>
        /// Replaces whatever effect is under m_Effec with the one for the current type. The gold
        /// style also shows the m_Bg sprite; the ruby style hides it and adds a second effect.
        /// </summary>
        private void CreatEffect()
        {
            UITools.CleanParentChlid(m_Effec);
            if (!IsRubyType())
            {
                GameObject obj = UITools.CreatEffect("changing_effect_tj");
                UITools.AddChildSafe(obj, m_Effec);
                m_Bg.enabled = true;
            }
            else
            {
                GameObject obj = UITools.CreatEffect("changing_effect2_tj");
                UITools.AddChildSafe(obj, m_Effec);
                m_Bg.enabled = false;

                GameObject obj2 = UITools.CreatEffect("richman_wenzi_tj");
                UITools.AddChildSafe(obj2, m_Effec);
            }
        }

        /// <summary>
        /// Single-reward version of Init. It wraps the reward in a one-item list so the push check
        /// at the end gets the same shape as for a multi-draw.
        /// </summary>
        public void Init(Reward r, LotteryGetType t, bool isFist = false)
        {
            m_pushRewards = new List<Reward>();
            m_pushRewards.Add(r);
            m_IsOne = true;
            m_Type = t;
            SetBaseData();
            CreatEffect();
            CreatReward(r);

            if (!isFist)
            {
                // One reward gives a delay of 0.8 + 0.2 = 1.0 s.
                float dur = 0.8f + (m_GoodsShowTime / 1000f);
                AddBtnAni(dur);
            }
        }

        /// <summary>
        /// Makes the again, close and hero-order buttons transparent, then fades each in over 0.2 s
        /// after dur seconds. The alpha is set to 0 first so the buttons stay hidden during the
        /// delay.
        /// </summary>
        private void AddBtnAni(float dur)
        {
            m_Ten.gameObject.GetComponent<UISprite>().alpha = 0;
            TweenAlpha ani = UITools.AddTweenAni(m_Ten, UITools.TweenerType.ALPHA) as TweenAlpha;
            ani.from = 0;
            ani.to = 1.0f;
            ani.duration = 0.2f;
            ani.delay = dur;
            ani.method = UITweener.Method.EaseOut;
            ani.PlayForward();
            m_Close.gameObject.GetComponent<UISprite>().alpha = 0;
            TweenAlpha ani1 = UITools.AddTweenAni(m_Close, UITools.TweenerType.ALPHA) as TweenAlpha;
            ani1.from = 0;
            ani1.to = 1.0f;
            ani1.duration = 0.2f;
            ani1.delay = dur;
            ani1.method = UITweener.Method.EaseOut;
            ani1.PlayForward();
            m_heroOrder.gameObject.GetComponent<UISprite>().alpha = 0;
            TweenAlpha ani2 = UITools.AddTweenAni(m_heroOrder.gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
            ani2.from = 0;
            ani2.to = 1.0f;
            ani2.duration = 0.2f;
            ani2.delay = dur;
            ani2.method = UITweener.Method.EaseOut;
            ani2.PlayForward();
        }

        /// <summary>
        /// Fills the back label, the draw-again label, the currency icon and the cost text for the
        /// current type. The cost turns the "enough" colour when the player holds at least that
        /// amount of the currency. For BigDial or NONE only the back label and the hidden
        /// hero-order button change.
        /// </summary>
        void SetBaseData()
        {
            m_BackLb.text = LanguageManager.Instance.GetText("Lottery", "back");
            // The hero-order button is hidden by default; only the single ruby draw can turn it
            // back on, through RefreshNeedGoods.
            m_heroOrder.gameObject.SetActive(false);
            switch (m_Type)
            {
                case LotteryGetType.LOTTERYGOLD:


                    if (m_IsOne)
                    {
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "findOne");
                        m_EcomSP.spriteName = "pu_img_tongqian";
                        m_EcomSP.MakePixelPerfect();
                        // The comparison is inclusive, so holding exactly the cost still counts as
                        // enough.
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) >= LotteryData.OneMoneyCout())
                        {
                            m_NeedTenCount.text = LotteryData.OneMoneyCout().ToString();
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.text = LotteryData.OneMoneyCout().ToString();
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    else
                    {
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "findTen");
                        m_EcomSP.spriteName = "pu_img_tongqian";
                        m_EcomSP.MakePixelPerfect();
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) >= LotteryData.TenMoneyCout())
                        {
                            m_NeedTenCount.text = LotteryData.TenMoneyCout().ToString();
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.text = LotteryData.TenMoneyCout().ToString();
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    break;
                case LotteryGetType.LOTTERYRUBY:
                    if (m_IsOne)
                    {
                        // With at least one hero-order item, the repeat button shows "count/1" and
                        // m_tenBtN is hidden. This matches OnClickOneRuby, which spends that item
                        // ahead of rubies.
                        RefreshNeedGoods();
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "recruitOne");
                        m_EcomSP.spriteName = "pu_img_yuanbao";
                        m_EcomSP.MakePixelPerfect();
                        m_NeedTenCount.text = LotteryData.OneRubyCout().ToString();
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= LotteryData.OneRubyCout())
                        {
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    else
                    {
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "recruitTen");

                        m_EcomSP.spriteName = "pu_img_yuanbao";
                        m_EcomSP.MakePixelPerfect();
                        m_NeedTenCount.text = LotteryData.TenRubyCout().ToString();
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= LotteryData.TenRubyCout())
                        {
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    break;
                case LotteryGetType.LimiHeoRuby:
                    if (m_IsOne)
                    {
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "recruitOne");
                        m_EcomSP.spriteName = "pu_img_yuanbao";
                        m_EcomSP.MakePixelPerfect();
                        // Limited-hero costs come from LimitHeroManager rather than LotteryData.
                        m_NeedTenCount.text = LimitHeroManager.Instance.LotteryOneRuby.ToString();
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= LimitHeroManager.Instance.LotteryOneRuby)
                        {
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    else
                    {
                        m_TenLb.text = LanguageManager.Instance.GetText("Lottery", "recruitTen");

                        m_EcomSP.spriteName = "pu_img_yuanbao";
                        m_EcomSP.MakePixelPerfect();
                        m_NeedTenCount.text = LimitHeroManager.Instance.LotteryTenRuby.ToString();
                        if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= LimitHeroManager.Instance.LotteryTenRuby)
                        {
                            m_NeedTenCount.color = UICommon.Color_EnoughMoney;
                        }
                        else
                        {
                            m_NeedTenCount.color = UICommon.Color_NoEnoughMoney;
                        }
                    }
                    break;

            }
        }

        void RefreshNeedGoods()
        {
            if (GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) > 0)
            {
                m_heroOrder.gameObject.SetActive(true);
                // Shows how many hero-order items the player holds against the one the draw
                // consumes, for example "3/1".
                m_heroorderlb.text = GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) + "/" +1;
                m_tenBtN.gameObject.SetActive(false);
            }
            else
            {
                m_heroOrder.gameObject.SetActive(false);
                m_tenBtN.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Builds the single cell. Gold style puts the visible cell in m_ShowGrid and a hidden
        /// placeholder in m_Grid; ruby style uses the ruby cell prefab placed straight in m_Grid,
        /// with no placeholder.
        /// </summary>
        private void CreatReward(Reward r)
        {
            UITools.CleanParentChlid(m_Grid.gameObject);
            UITools.CleanParentChlid(m_ShowGrid.gameObject);
            m_Anis.Clear();
            m_Emptys.Clear();

            UILotteryGetCell cell = null;
            if (!IsRubyType())
            {
                cell = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                cell.Init(r);
                UITools.AddChildSafe(cell.gameObject, m_ShowGrid.gameObject);
                UILotteryGetCell emptobj = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                emptobj.gameObject.SetActive(false);
                UITools.AddChild(emptobj.gameObject, m_Grid.gameObject);

                m_Emptys.Add(emptobj);

            }
            else
            {
                cell = UITools.CreatObj("UI/Pages/Lottery/UILotteryRubyGetCell").GetComponent<UILotteryGetCell>();
                cell.Init(r, true);
                UITools.AddChild(cell.gameObject, m_Grid.gameObject);
            }


            if (!IsRubyType())
            {
                // Depth is refreshed on whichever grid holds the visible cells.
                UITools.UpdateDepeth(m_ShowGrid.gameObject);
            }
            else
            {
                UITools.UpdateDepeth(m_Grid.gameObject);
            }

            // The cell starts hidden; GoGoAni activates it when its turn comes.
            cell.gameObject.SetActive(false);
            m_Anis.Add(cell);
            m_Grid.enabled = true;
            // Reposition runs before the reveal, so placeholder positions are laid out when
            // AddMoveGoodsAni reads them.
            m_Grid.Reposition();
            InitSetAni();
        }

        /// <summary>
        /// Moves the first reward with IsGetHero to a random index from 0 to 9, since Random.Range
        /// with ints excludes the upper bound. If no reward is a hero, the reward at index 0 is the
        /// one moved. The caller's list is changed in place, and m_pushRewards points to the same
        /// list.
        /// </summary>
        private void RoundReward(List<Reward> rewards)
        {
            int index = Random.Range(0, 10);
            int heroindex = 0;
            for (int i = 0; i < rewards.Count; i++)
            {
                if (rewards[i].IsGetHero)
                {
                    heroindex = i;
                    break;
                }
            }
            Reward hero = rewards[heroindex];
            rewards.RemoveAt(heroindex);
            rewards.Insert(index, hero);

        }

        /// <summary>
        /// Multi-reward version of CreatReward. It shuffles the hero position first, then adds one
        /// cell per reward in that order, plus a matching placeholder for the gold style, so
        /// m_Anis[i] and m_Emptys[i] always belong together.
        /// </summary>
        private void CreatReward(List<Reward> rewards)
        {
            UITools.CleanParentChlid(m_Grid.gameObject);
            UITools.CleanParentChlid(m_ShowGrid.gameObject);
            m_Anis.Clear();
            m_Emptys.Clear();
            RoundReward(rewards);
            foreach (Reward r in rewards)
            {
                UILotteryGetCell cell = null;
                if (!IsRubyType())
                {
                    cell = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                    cell.Init(r);
                    UITools.AddChild(cell.gameObject, m_ShowGrid.gameObject);
                    UILotteryGetCell emptobj = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                    emptobj.gameObject.SetActive(false);
                    UITools.AddChild(emptobj.gameObject, m_Grid.gameObject);

                    m_Emptys.Add(emptobj);

                }
                else
                {
                    cell = UITools.CreatObj("UI/Pages/Lottery/UILotteryRubyGetCell").GetComponent<UILotteryGetCell>();
                    cell.Init(r, true);
                    UITools.AddChild(cell.gameObject, m_Grid.gameObject);
                }

                cell.gameObject.SetActive(false);
                m_Anis.Add(cell);
            }

            if (!IsRubyType())
            {
                UITools.UpdateDepeth(m_ShowGrid.gameObject);
            }
            else
            {
                UITools.UpdateDepeth(m_Grid.gameObject);
            }
            m_Grid.enabled = true;
            m_Grid.Reposition();
            InitSetAni();
        }

        /// <summary>
        /// True for LOTTERYRUBY, LimiHeoRuby and NONE.
        /// </summary>
        private bool IsRubyType()
        {
            return (m_Type == LotteryGetType.LOTTERYGOLD || m_Type == LotteryGetType.BigDial) ? false : true;
        }
        /// <summary>
        /// Gap between cell reveals, in milliseconds. It is passed to the timer as is and divided
        /// by 1000 for the button delay.
        /// </summary>
        int m_GoodsShowTime = 200;
        /// <summary>
        /// Id of the pending reveal timer; 0 means none.
        /// </summary>
        int m_TimerId = 0;
        private bool m_IsEndAni = false;
        /// <summary>
        /// Resets the reveal to the first cell. A pending timer from an earlier draw is removed
        /// first; otherwise it would fire GoGoAni against the newly built cells.
        /// </summary>
        private void InitSetAni()
        {
            PageIsDone = false;
            m_curAniIndex = 0;
            if (m_TimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_TimerId);
                m_TimerId = 0;
            }
            m_IsEndAni = false;
            StartCoroutine(DelBgOpenAni());
        }

        /// <summary>
        /// For the gold style, waits 0.8 s before the first cell appears; this is the same 0.8 s
        /// added to the button delay. The ruby style starts at once.
        /// </summary>
        IEnumerator DelBgOpenAni()
        {
            if (!IsRubyType())
            {
                yield return new WaitForSeconds(0.8f);
                OpenAni();
            }
            else
            {
                OpenAni();
            }
        }
        /// <summary>
        /// Continues the reveal if cells remain, or marks the page done and runs the push check. It
        /// is also called when the hero page is removed, so a reveal paused on a hero resumes from
        /// m_curAniIndex.
        /// </summary>
        private void OpenAni()
        {
            if (m_curAniIndex <= (m_Anis.Count - 1))
            {
                PageIsDone = false;
                GoGoAni();
            }
            else
            {
                PageIsDone = true;
                PushPayManager.Instance.IsNeedSendEquipCondiPush(m_pushRewards);
            }
        }
        /// <summary>
        /// Tweens a gold-style cell from its place in m_ShowGrid to its placeholder's world
        /// position. The target is converted into the cell's own transform space and used as a
        /// local position.
        /// </summary>
        private void AddMoveGoodsAni(int index)
        {
            TweenPosition ani = UITools.AddTweenAni(m_Anis[index].gameObject, UITools.TweenerType.POS) as TweenPosition;
            ani.from = m_Anis[index].gameObject.transform.localPosition;
            ani.to = m_Anis[index].transform.InverseTransformPoint(m_Emptys[index].transform.position);
            ani.method = UITweener.Method.EaseOut;
            ani.delay = 0.05f;
            ani.duration = 0.2f;
            ani.PlayForward();

        }
        /// <summary>
        /// Reveals the cell at m_curAniIndex. It takes a string so it can be passed as the timer
        /// callback.
        /// </summary>
        private void GoGoAni(string s = "")
        {
            if (m_curAniIndex < m_Anis.Count)
            {
                m_Anis[m_curAniIndex].gameObject.SetActive(true);
                if (!IsRubyType())
                {
                    AddMoveGoodsAni(m_curAniIndex);
                }
                // A hero reward advances the index but schedules no timer. The sequence waits
                // until OnCoverPageRemove calls OpenAni after the hero page closes.
                if (m_Anis[m_curAniIndex].m_Reward.IsGetHero)
                {
                    StartCoroutine(OpenGetHeroPage(m_curAniIndex));
                    m_curAniIndex++;
                }
                else
                {
                    m_curAniIndex++;
                    if (m_curAniIndex < m_Anis.Count)
                    {
                        // Any other reward schedules the next cell m_GoodsShowTime ms later, or
                        // finishes the reveal if this was the last cell.
                        m_TimerId = TimerFactory.GetInstance().CreateAndStart(m_GoodsShowTime, GoGoAni, false, false, true);
                    }
                    else
                    {
                        PageIsDone = true;
                        PushPayManager.Instance.IsNeedSendEquipCondiPush(m_pushRewards);

                    }
                }
            }
        }

        /// <summary>
        /// Waits 0.6 s after the hero cell appears, then opens the hero page for that reward. The
        /// last argument is true unless the hero was turned into goods.
        /// </summary>
        IEnumerator OpenGetHeroPage(int dex)
        {
            yield return new WaitForSeconds(0.6f);
            // PageIsDone is set before the hero page opens, while a reveal is still pending.
            PageIsDone = true;
            UIGetHeroPage page = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
            if (m_Anis[dex].m_Reward.IsGetHero)
            {
                page.Init(m_Anis[dex].m_Reward.GetHero, false, !m_Anis[dex].m_Reward.IsGetHeroToGoods);
            }

        }

        /// <summary>
        /// Removes any pending reveal timer so GoGoAni does not run after the page is closed.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            if (m_TimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_TimerId);
                m_TimerId = 0;
            }
        }

        /// <summary>
        /// When the hero page covers this page, both this page and the main lottery page are moved
        /// to a y of 1000. The name is compared against the same path used to open the hero page.
        /// </summary>
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
            if (coverPage.name == "ZhenRong/UIGetHeroPage")
            {
                UILotteryPage pg = UIPageManager.Instance.GetPage("Lottery/UILotteryPage") as UILotteryPage;
                if (pg != null)
                {
                    pg.transform.localPosition = new Vector3(pg.transform.localPosition.x, 1000, pg.transform.localPosition.z);
                }
                transform.localPosition = new Vector3(transform.localPosition.x, 1000, transform.localPosition.z);
            }
        }

        /// <summary>
        /// Moves both pages back to a y of 0, makes sure they are active, and resumes the reveal
        /// where the hero paused it.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if (coverPage.name == "ZhenRong/UIGetHeroPage")
            {
                UILotteryPage pg = UIPageManager.Instance.GetPage("Lottery/UILotteryPage") as UILotteryPage;
                if (pg != null)
                {
                    pg.transform.localPosition = new Vector3(pg.transform.localPosition.x, 0, pg.transform.localPosition.z);
                    pg.gameObject.SetActive(true);
                }
                transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
                gameObject.SetActive(true);
                OpenAni();
            }
        }

        /// <summary>
        /// Closes this page. Limited-hero draws also close the lottery effect page if one exists;
        /// other types ask the main lottery page to build its show page for this draw type.
        /// </summary>
        public void OnClcikBack()
        {
            Close();
            if (m_Type == LotteryGetType.LimiHeoRuby)
            {
                UILotteryEffcet pg = UIPageManager.Instance.GetPage("Lottery/UILotteryEffcet") as UILotteryEffcet;
                if (pg != null)
                {
                    pg.Close();
                }
            }
            else
            {
                UILotteryPage pg = UIPageManager.Instance.GetPage("Lottery/UILotteryPage") as UILotteryPage;
                pg.CreatShowPage(m_Type);
            }
        }

        /// <summary>
        /// Repeats the same kind of draw as the current result. BigDial and NONE do nothing here.
        /// </summary>
        public void OnClcikAgain()
        {
            switch (m_Type)
            {
                case LotteryGetType.LOTTERYGOLD:
                    GoldAgain();
                    break;
                case LotteryGetType.LOTTERYRUBY:
                    RubyAgain();
                    break;
                case LotteryGetType.LimiHeoRuby:
                    LimitHeroRubyAgain();
                    break;
            }
        }

        /// <summary>
        /// Runs only while LimitHeroManager reports IsActiveOpenAttention. It then checks ruby
        /// against the single or ten-draw cost, and then whether the activity is open; a closed
        /// activity gives a popup. If the ruby check fails, nothing more happens here.
        /// </summary>
        private void LimitHeroRubyAgain()
        {
            if (LimitHeroManager.Instance.IsActiveOpenAttention)
            {
                if (m_IsOne)
                {
                    if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, LimitHeroManager.Instance.LotteryOneRuby))
                    {
                        if (LimitHeroManager.Instance.IsActiveOpen)
                        {
                            LimitHeroManager.Instance.LotteryLimitRank(1, LotteryCallBack);
                        }
                        else
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                        }
                    }
                }
                else
                {
                    if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, LimitHeroManager.Instance.LotteryTenRuby))
                    {
                        if (LimitHeroManager.Instance.IsActiveOpen)
                        {
                            LimitHeroManager.Instance.LotteryLimitRank(10, LotteryCallBack);
                        }
                        else
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// On errorCode 0, rebuilds this page with the limited-hero results. More than one reward
        /// uses the list Init; otherwise only list[0] is shown. It then refreshes the limited-hero
        /// activity panel, but only if the activity main page exists and its current activity
        /// carries that component. Any other code leaves the page as it was.
        /// </summary>
        private void LotteryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> list = extraObj as List<Reward>;
                if (list.Count > 1)
                {
                    Init(list, LotteryGetType.LimiHeoRuby);
                }
                else
                {
                    Init(list[0], LotteryGetType.LimiHeoRuby);
                }
                UIActivityMainPage mainPg = UIPageManager.Instance.GetPage("Activity/UIActivityMainPage") as UIActivityMainPage;
                GameObject curActGo = null;
                UILimitHeroPgae hero = null;
                if (mainPg != null)
                {
                    curActGo = mainPg.CurActivty;
                }
                if (curActGo != null)
                {
                    hero = curActGo.GetComponent<UILimitHeroPgae>();
                }
                if (hero != null)
                {
                    hero.RefreshMyRankAndRuby();
                    hero.RefreshBoxStage();
                    hero.RefreshRankList();
                }
            }
        }

        private void GoldAgain()
        {
            if (m_IsOne)
            {
                OnClickOneMoney();
            }
            else
            {
                OnClickTenMoney();
            }

        }
        private void RubyAgain()
        {
            if (m_IsOne)
            {
                OnClickOneRuby();
            }
            else
            {
                OnClickTenRuby();
            }
        }

        /// <summary>
        /// A free draw is checked first, so it works with no gold. Otherwise the gold must cover
        /// the single cost; if not, the not-enough prompt for gold is shown.
        /// </summary>
        private void OnClickOneMoney()
        {
            if (LotteryManager.Instance.LotteryAllData.IsCanFreeFind())
            {
                LotteryManager.Instance.RequestOneMoneyLottery(LotteryManager.Instance.LotteryAllData.IsCanFreeFind(), OneCallBack);
            }
            else if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.OneMoneyCout())
            {
                LotteryManager.Instance.RequestOneMoneyLottery(LotteryManager.Instance.LotteryAllData.IsCanFreeFind(), OneCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
            }
        }

        /// <summary>
        /// On success, shows the single gold reward again with the buttons faded in, since isFist
        /// defaults to false.
        /// </summary>
        private void OneCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Reward r = extraObj as Reward;
                Init(r, LotteryGetType.LOTTERYGOLD);
            }
        }
        /// <summary>
        /// A ten-draw has no free path and needs the full ten-draw gold cost.
        /// </summary>
        private void OnClickTenMoney()
        {
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.TenMoneyCout())
            {
                LotteryManager.Instance.RequestTenMoneyLottery(TenCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
            }
        }

        /// <summary>
        /// On success, rebuilds the page with the ten gold rewards.
        /// </summary>
        private void TenCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> r = extraObj as List<Reward>;
                Init(r, LotteryGetType.LOTTERYGOLD);
            }
        }
        /// <summary>
        /// Picks how a single ruby draw is paid, in order of priority: a free recruit, then a
        /// hero-order item, then rubies. Each option passes its matching DrawCardEnum value.
        /// </summary>
        private void OnClickOneRuby()
        {
            if (LotteryManager.Instance.LotteryAllData.IsCanFreeRecruit())
            {
                LotteryManager.Instance.RequestOneRubyLottery((int)DrawCardEnum.recruitFree, OneRubyCallBack);
            }
            else if (GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) > 0)
            {

                LotteryManager.Instance.RequestOneRubyLottery((int)DrawCardEnum.recruitHeroOrder, OneRubyCallBack);

            }
            else if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= LotteryData.OneRubyCout())
            {
                LotteryManager.Instance.RequestOneRubyLottery((int)DrawCardEnum.recruitBuy, OneRubyCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        /// <summary>
        /// On success, shows the single ruby reward.
        /// </summary>
        private void OneRubyCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Reward r = extraObj as Reward;
                Init(r, LotteryGetType.LOTTERYRUBY);
            }
        }

        /// <summary>
        /// A ten-draw of rubies always needs the full ruby cost; hero-order items and the free
        /// recruit are not considered.
        /// </summary>
        private void OnClickTenRuby()
        {
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= LotteryData.TenRubyCout())
            {
                LotteryManager.Instance.RequestTenRubyLottery(TenRubyCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        /// <summary>
        /// On success, rebuilds the page with the ten ruby rewards, which goes through RoundReward
        /// again.
        /// </summary>
        private void TenRubyCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> r = extraObj as List<Reward>;
                Init(r, LotteryGetType.LOTTERYRUBY);
            }
        }
    }
}
