/*
 * Drives the buff-purchase floor of the break-through mode: it shows the star count and three buff
 * cells for the current BreakThroughLevel_BuyBuff, and moves the player to the next floor.
 * OpenBuyBuffLevel asks BreakThroughManager for the buff level, and its callback opens the page
 * and calls Init with the manager's current level. Init must run before the other members, since
 * they read m_CurLevel or the labels it fills. The buff grid is built hidden and only appears once
 * OnActorShow is called. When leaving, OnClickNext uses IsHaveCanBuy and IsHaveStarToBuy, which
 * both reload m_CurLevel from the manager, to decide whether to ask for confirmation first.
 */
using System.Collections.Generic;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIDestroyHolesPage : UIPage
    {
        public UIWidget m_TopBarWg;
        public UILabel m_StarLb;
        public UILabel m_StarNumLb;
        public UILabel m_NextLb;
        public UILabel m_TalkLb;
        public UIGrid m_Grid;
        public UnityEngine.GameObject m_TalkObj;
        public UnityEngine.GameObject widget;
        /// <summary>
        /// Level currently shown; Init sets it and the two check methods overwrite it with the
        /// manager's current level.
        /// </summary>
        BreakThroughLevel_BuyBuff m_CurLevel;
        /// <summary>
        /// Equals the literal 3 that the loops below use for the number of buff slots.
        /// </summary>
        private const int BUFF_COUNT = 3;
        public UIDestroyHolesPage()
          : base()
        {
        }

        /// <summary>
        /// Stores the level first because InitGrid reads its buff ids, bought flags and level
        /// number.
        /// </summary>
        public void Init(BreakThroughLevel_BuyBuff level)
        {
            this.m_CurLevel = level;
            this.InitText();
            this.CreatTopBar();
            this.InitGrid();
        }

        /// <summary>
        /// Clears old cells, then builds one cell for each slot 0 to 2 with that slot's buff id and
        /// bought flag, so the level needs at least three entries in CanBuyBuffIds. The grid is
        /// repositioned while active and then hidden until OnActorShow.
        /// </summary>
        private void InitGrid()
        {
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            for (int i = 0; i < 3; i++)
            {
                UnityEngine.GameObject cellObj = UITools.CreatObj("UI/Pages/FourHoles/UIHolesBuffCell");
                UIHolesBuffCell buffCell = cellObj.GetComponent<UIHolesBuffCell>();
                buffCell.Init(i, this.m_CurLevel.CanBuyBuffIds[i], this.m_CurLevel.IsHaveBuy(i), UIHolesBuffCell.BuffBuyType.BUFFLEVEL, this.m_CurLevel.Level);
                UITools.AddChild(cellObj, this.m_Grid.gameObject);
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
            this.m_Grid.gameObject.SetActive(false);
        }

        private void InitText()
        {
            this.m_TalkLb.text = LanguageManager.Instance.GetText("breakThrough", "buyBuffLevelTitle");
            // The label is the localized star word followed by the localized colon symbol.
            this.m_StarLb.text = LanguageManager.Instance.GetText("breakThrough", "star") + LanguageManager.Instance.GetText("symbol", ":");
            this.m_StarNumLb.text = BreakThroughManager.Instance.CurInfo.CurStar.ToString();
            this.m_NextLb.text = LanguageManager.Instance.GetText("breakThrough", "nextLayer");
        }
        /// <summary>
        /// Creates the page top bar with Close and ClosePagesRetainBottom as its two callbacks and
        /// anchors it to widget. It then nests a second bar showing money and ruby under the first
        /// bar's topbarRoot.
        /// </summary>
        private void CreatTopBar()
        {
            UnityEngine.GameObject pageTopBarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = pageTopBarObj.GetComponent<PageTopBar>();
            pageTopBar.Init("sidifadong_txt_miedifadong", this, new Void_Void(this.Close), new Void_Void(this.ClosePagesRetainBottom), null);
            UITools.AddChild(pageTopBarObj, this.widget);
            pageTopBar.SetAnchorByParent();
            UnityEngine.GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType>  topTypes = new List<TopBar.TopType>();
            topTypes.Add(TopBar.TopType.MONEY);
            topTypes.Add(TopBar.TopType.RUBY);
            topBarObj.GetComponent<TopBar>().Init(topTypes, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBarObj, pageTopBar.m_topbarRoot);
        }

        /// <summary>
        /// Returns true only when all three slots are bought, and false at the first unbought slot.
        /// It reloads m_CurLevel from the manager first, so purchases made since Init are counted.
        /// </summary>
        public bool IsHaveCanBuy()
        {
            bool allBought = true;
            this.m_CurLevel = BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_BuyBuff;
            for (int i = 0; i < 3; i++)
            {
                allBought = this.m_CurLevel.IsHaveBuy(i);
                if (!allBought)
                {
                    return allBought;
                }
            }
            return allBought;
        }

        /// <summary>
        /// Returns true if any unbought buff costs fewer stars than the player holds. With 5 stars,
        /// an unbought buff costing 4 gives true, while one costing exactly 5 does not. Unlike
        /// IsHaveCanBuy, it walks every id in CanBuyBuffIds.
        /// </summary>
        public bool IsHaveStarToBuy()
        {
            bool canBuy = false;
            this.m_CurLevel = BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_BuyBuff;
            for (int i = 0; i < this.m_CurLevel.CanBuyBuffIds.Count; i++)
            {
                if (!this.m_CurLevel.IsHaveBuy(i))
                {
                    int star = BreakThroughLevel_BuyBuff.GetBuffModel(this.m_CurLevel.CanBuyBuffIds[i]).star;
                    canBuy = ((star < BreakThroughManager.Instance.CurInfo.CurStar) ? true : canBuy);
                }
            }
            return canBuy;
        }

        public void OnClickNext()
        {
            // Asks for confirmation only when a slot is still unbought and at least one such buff
            // is affordable; otherwise the page closes and moves on at once.
            if (!this.IsHaveCanBuy() && this.IsHaveStarToBuy())
            {
                string trueText = LanguageManager.Instance.GetText("common", "OKSpace");
                string falseText = LanguageManager.Instance.GetText("common", "cancelSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                string strContent = LanguageManager.Instance.GetText("breakThrough", "haveCanBuyBuff");
                BoxManager.intance.CreateTextTipWithTitle(trueText, falseText, title, strContent, delegate (bool isDone)
                {
                    // Declining keeps the page open and requests nothing.
                    if (isDone)
                    {
                        this.Close();
                        BreakThroughManager.Instance.EnterNextLevel(new LogicDelegate(this.OnClickNextCallBack), null);
                    }
                }, false);
            }
            else
            {
                this.Close();
                BreakThroughManager.Instance.EnterNextLevel(new LogicDelegate(this.OnClickNextCallBack), null);
            }
        }

        /// <summary>
        /// On success the break-through main page is opened; on any error nothing is shown and this
        /// page stays closed.
        /// </summary>
        public void OnClickNextCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIFourHolesMainPage.OpenBreakThroughMainPage();
            }
        }
        public void RefreshData()
        {
            this.Init(BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_BuyBuff);
        }

        /// <summary>
        /// Updates only the star label, for when stars change without the level being reloaded.
        /// </summary>
        public void RefreshStar()
        {
            this.m_StarNumLb.text = BreakThroughManager.Instance.CurInfo.CurStar.ToString();
        }

        public void OnActorShow()
        {
            this.m_TalkObj.SetActive(true);
            this.m_Grid.gameObject.SetActive(true);
        }

        public static void OpenBuyBuffLevel()
        {
            BreakThroughManager.Instance.GetBuffLevel(new LogicDelegate(UIDestroyHolesPage.OnOpenBuyBuffLevelCallBack), null);
        }

        /// <summary>
        /// Opens the page only on error code 0, and initializes it with the level the manager holds
        /// after the request.
        /// </summary>
        public static void OnOpenBuyBuffLevelCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIDestroyHolesPage page = UIPageManager.Instance.OpenPage("FourHoles/UIDestroyHolesPage", string.Empty, true) as UIDestroyHolesPage;
                page.Init(BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_BuyBuff);
            }
        }

    }
}
