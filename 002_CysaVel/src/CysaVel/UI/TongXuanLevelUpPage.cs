/*
 * Shows what it costs to raise one TongXuan entry by a level, or by a step when IsStep is true,
 * shows the stat change, and sends that request. DoOpen reads the hero id and TongXuan id from the
 * page options, clears the three grids, and fills them from the level-info rows for the current
 * level and the next level. Refresh repeats the same fill for the entry already loaded. The goods
 * list and gold cost computed while filling are kept in fields, and OnClickUpLevelBtn checks them
 * before the request goes out. On success the page refreshes itself and opens the success page. It
 * closes when the entry has reached its maximum level, and it asks the parent TongXuanPage given
 * through SetTongXuanPage to refresh.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class TongXuanLevelUpPage : UIPage
    {
        public UILabel m_needGoldLab;
        public UILabel m_upBtnLab;
        public UILabel m_upLevelTitleLab;

        public UILabel m_tongXuanLockTitle;
        public UILabel m_tongXuanLockDecs;

        public UISprite m_titleSpr;

        public GameObject m_tongXuanLockObj;
        public GameObject m_tongXuanUpLevelAttObj;
        public GameObject m_tongXuanLevelObj;
        public GameObject m_needGoldObj;

        public UIGrid m_beforeAtrGrid;
        public UIGrid m_afterAtrGrid;
        public UIGrid m_needItmeGrid;

        public UIScrollView m_scrollView;

        /// <summary>
        /// Step flag read again just before the request is sent and handed to the success page, so
        /// it reflects the state the action started from.
        /// </summary>
        bool m_isStep = false;
        /// <summary>
        /// Gold cost for the shown level, written by SetNeedGoldNumLab; it is zero when the row
        /// lists no gold.
        /// </summary>
        int m_needGoldNum = 0;

        TongXuan m_tongXuan = null;
        /// <summary>
        /// Goods needed for the shown level, kept so NotEnoughGoodsId can compare each entry
        /// against the player's stock.
        /// </summary>
        List<Item> m_goodsItemList = null;

        /// <summary>
        /// Parent page set by TongXuanPage when it opens this page; it is refreshed after a
        /// successful request.
        /// </summary>
        TongXuanPage m_tongXuanPage = null;

        protected override void DoOpen()
        {
            base.DoOpen();
            int heroId = 0;
            int tongXuanId = 0;
            // Both keys must be present, otherwise both ids stay 0 and the lookup below receives 0
            // and 0. TongXuanPage builds these options in the form "heroid=5&tongXuanId=3".
            if (m_options.ContainsKey("heroid") == true && m_options.ContainsKey("tongXuanId") == true)
            {
                heroId = int.Parse(m_options["heroid"]);
                tongXuanId = int.Parse(m_options["tongXuanId"]);
            }
            m_tongXuan = TongXuanManager.Instance.GetTongXuan(heroId, tongXuanId);
            // With no matching entry the page stays open, but no grid or label is filled.
            if(m_tongXuan == null)
            {
                return;
            }
            m_isStep = m_tongXuan.IsStep();
            // The two row templates are hidden here; SetAttributeGrid clones them and turns each
            // clone on, so the originals never show in the grids.
            m_tongXuanUpLevelAttObj.SetActive(false);
            m_tongXuanLevelObj.SetActive(false);
            UITools.CleanParentChlid(m_beforeAtrGrid.gameObject);
            UITools.CleanParentChlid(m_afterAtrGrid.gameObject);
            UITools.CleanParentChlid(m_needItmeGrid.gameObject);

            // Costs come only from the current level's row (beforeInfo); the next level's row
            // drives only the right-hand attribute column, and when no row exists for Level + 1
            // that grid stays empty.
            DictTongxuanLevelUpInfo.Model beforeInfo = m_tongXuan.GetTongXuanLevelUpInfoModelByLevel(m_tongXuan.HeroId, m_tongXuan.Id, m_tongXuan.Level);
            DictTongxuanLevelUpInfo.Model afterInfo = m_tongXuan.GetTongXuanLevelUpInfoModelByLevel(m_tongXuan.HeroId, m_tongXuan.Id, m_tongXuan.Level + 1);

            SetAttributeGrid(m_beforeAtrGrid, beforeInfo, m_tongXuan.Level);
            SetAttributeGrid(m_afterAtrGrid, afterInfo, (m_tongXuan.Level + 1));
            NeedItemGrid(m_needItmeGrid, beforeInfo);
            SetNeedGoldNumLab(ref m_needGoldNum, beforeInfo);

            SetUnLockInfo();
            CheckUpLevelOrStep();
        }

        /// <summary>
        /// Does the same fill as DoOpen without reading options or hiding the templates. It relies
        /// on m_tongXuan set by DoOpen and re-reads its Level, so after a successful request it
        /// shows the new cost and stats.
        /// </summary>
        void Refresh()
        {
            UITools.CleanParentChlid(m_beforeAtrGrid.gameObject);
            UITools.CleanParentChlid(m_afterAtrGrid.gameObject);
            UITools.CleanParentChlid(m_needItmeGrid.gameObject);

            DictTongxuanLevelUpInfo.Model beforeInfo = m_tongXuan.GetTongXuanLevelUpInfoModelByLevel(m_tongXuan.HeroId, m_tongXuan.Id, m_tongXuan.Level);
            DictTongxuanLevelUpInfo.Model afterInfo = m_tongXuan.GetTongXuanLevelUpInfoModelByLevel(m_tongXuan.HeroId, m_tongXuan.Id, (m_tongXuan.Level + 1));

            SetAttributeGrid(m_beforeAtrGrid, beforeInfo, m_tongXuan.Level);
            SetAttributeGrid(m_afterAtrGrid, afterInfo, (m_tongXuan.Level + 1));
            NeedItemGrid(m_needItmeGrid, beforeInfo);
            SetNeedGoldNumLab(ref m_needGoldNum, beforeInfo);

            SetUnLockInfo();
            CheckUpLevelOrStep();
        }

        public void SetTongXuanPage(TongXuanPage tongXuanPage)
        {
            m_tongXuanPage = tongXuanPage;
        }

        /// <summary>
        /// Adds an attribute row and a level row to the grid for the given level. The value comes
        /// from AttributeCalculateTools for the row's attrType at that level, not from the row
        /// itself, and a missing attribute gives a row with blank texts. A null row adds nothing,
        /// and each failed clone or component lookup returns early, which can leave only the
        /// attribute row in the grid.
        /// </summary>
        void SetAttributeGrid(UIGrid grid, DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo, int level)
        {
            if (tongXuanLevelUpInfo != null)
            {
                Attribute atrLeft = AttributeCalculateTools.TongxuanAttr(m_tongXuan.HeroId, m_tongXuan.Id, level, (AttributeEnum)tongXuanLevelUpInfo.attrType);

                GameObject attObj = UITools.CreatObj(m_tongXuanUpLevelAttObj);
                if (attObj == null)
                {
                    return;
                }
                attObj.SetActive(true);
                TongXuanLevelUpAttObj lc = attObj.GetComponent<TongXuanLevelUpAttObj>();
                if (lc == null)
                {
                    return;
                }
                if (atrLeft != null)
                {
                    lc.Init(atrLeft.Text + ":", atrLeft.SymbolAddOrSub + atrLeft.ValueString);
                }
                else
                {
                    lc.Init(string.Empty, string.Empty);
                }
                UITools.AddChild(attObj, grid.gameObject);

                GameObject levelObj = UITools.CreatObj(m_tongXuanLevelObj);
                if (levelObj == null)
                {
                    return;
                }
                levelObj.SetActive(true);
                TongXuanLevelUpAttObj lcObj = levelObj.GetComponent<TongXuanLevelUpAttObj>();
                if (lcObj == null)
                {
                    return;
                }
                // Without a sub-type model the level row is neither filled nor parented, and the
                // grid is not repositioned.
                if (m_tongXuan.TongXuanSubTypeModel == null)
                {
                    return;
                }
                lcObj.Init(m_tongXuan.TongXuanSubTypeModel.name, level.ToString());
                UITools.AddChild(levelObj, grid.gameObject);

                grid.enabled = true;
                grid.Reposition();
            }
        }

        /// <summary>
        /// Creates one item icon per goods entry and stores the list for NotEnoughGoodsId.
        /// Repositioning the grid and resetting the scroll view run even when no icon was added.
        /// </summary>
        void NeedItemGrid(UIGrid grid, DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo)
        {
            m_goodsItemList = new List<Item>();
            m_goodsItemList = GetItemListByType(DictClassEnum.Goods, tongXuanLevelUpInfo);
            if (m_goodsItemList != null && m_goodsItemList.Count > 0)
            {
                foreach (Item it in m_goodsItemList)
                {
                    ItemIcon item = IconFact.CreateItemIcon(it, false);
                    UITools.AddChild(item.gameObject, grid.gameObject);
                }
            }
            grid.repositionNow = true;
            grid.Reposition();
            m_scrollView.ResetPosition();
        }

        /// <summary>
        /// The field is passed in and reset here, so a row with no gold entry leaves a gold cost of
        /// zero.
        /// </summary>
        void SetNeedGoldNumLab(ref int needGoldNum, DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo)
        {
            // The label and the gold panel are reset first, and the panel is shown again only for
            // a positive amount. Only the first Player-class entry whose prop id maps to Gold is
            // used; the break skips any later gold entries.
            m_needGoldLab.text = string.Empty;
            m_needGoldObj.SetActive(false);
            needGoldNum = 0;
            List<Item> needEcomList = new List<Item>();
            needEcomList = GetItemListByType(DictClassEnum.Player, tongXuanLevelUpInfo);
            if (needEcomList != null && needEcomList.Count > 0)
            {
                for (int i = 0; i < needEcomList.Count; ++i)
                {
                    if (PlayerEconomy.PropIdToEconomyId(needEcomList[i].ObjId) == (int)(EconomyEnum.Gold))
                    {
                        needGoldNum = needEcomList[i].Num;
                        m_needGoldLab.text = needEcomList[i].Num.ToString();
                        break;
                    }
                }
            }
            if (needGoldNum > 0)
            {
                m_needGoldObj.SetActive(true);
            }
        }

        /// <summary>
        /// Parses cost strings into Item lists by class. Each '|'-separated segment is split on
        /// '&amp;'. A segment with at least three fields becomes an Item built from its first three
        /// parsed integers; shorter segments are skipped and fields past the third are ignored. For
        /// example, "1&amp;2&amp;3|4&amp;5" yields one Item from 1, 2, 3 and drops "4&amp;5". Only
        /// Goods and Player items are kept.
        /// </summary>
        List<Item> GetItemListByType(DictClassEnum classType, DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo)
        {
            if (tongXuanLevelUpInfo == null)
            {
                return null;
            }
            List<Item> goodsList = new List<Item>();
            List<Item> playerList = new List<Item>();

            string[] levelUpObjs = tongXuanLevelUpInfo.levelUpObj.Split('|');
            if (levelUpObjs.LongLength > 0)
            {
                for (int i = 0; i < levelUpObjs.LongLength; ++i)
                {
                    Item item = null;
                    string[] itmeInfo = levelUpObjs[i].Split('&');
                    if (itmeInfo.LongLength > 2)
                    {
                        item = new Item(int.Parse(itmeInfo[0]), int.Parse(itmeInfo[1]), int.Parse(itmeInfo[2]));
                    }
                    if (item == null)
                    {
                        continue;
                    }
                    if (item.ClassId == (int)DictClassEnum.Goods)
                    {
                        goodsList.Add(item);
                    }
                    else if (item.ClassId == (int)DictClassEnum.Player)
                    {
                        playerList.Add(item);
                    }
                }
            }

            // When the entry is at a step, the upStepsObj costs are appended to the same lists, so
            // the shown cost is the level cost plus the step cost.
            if(m_tongXuan.IsStep())
            {
                string[] upStepsObjs = tongXuanLevelUpInfo.upStepsObj.Split('|');
                if (upStepsObjs.LongLength > 0)
                {
                    for (int i = 0; i < upStepsObjs.LongLength; ++i)
                    {
                        Item item = null;
                        string[] itmeInfo = upStepsObjs[i].Split('&');
                        if (itmeInfo.LongLength > 2)
                        {
                            item = new Item(int.Parse(itmeInfo[0]), int.Parse(itmeInfo[1]), int.Parse(itmeInfo[2]));
                        }
                        if (item == null)
                        {
                            continue;
                        }
                        if (item.ClassId == (int)DictClassEnum.Goods)
                        {
                            goodsList.Add(item);
                        }
                        else if (item.ClassId == (int)DictClassEnum.Player)
                        {
                            playerList.Add(item);
                        }
                    }
                }
            }

            // Both lists are built on every call and the requested class picks which one is
            // returned; any other class returns null.
            if (classType == DictClassEnum.Goods)
            {
                return goodsList;
            }
            else if(classType == DictClassEnum.Player)
            {
                return playerList;
            }
            return null;
        }

        /// <summary>
        /// The lock panel is hidden first so that a refresh after unlocking clears it. When the
        /// entry is locked, the title gets a trailing colon and the description comes from the
        /// entry's unlock model.
        /// </summary>
        void SetUnLockInfo()
        {
            m_tongXuanLockObj.SetActive(false);
            if (m_tongXuan.IsUnlock() == false)
            {
                m_tongXuanLockObj.SetActive(true);
                m_tongXuanLockTitle.text = LanguageManager.Instance.GetText("TongXuan", "tongxuanlock") + ":";
                m_tongXuanLockDecs.text = TongXuanManager.Instance.GetUnlockDecs(m_tongXuan.LevelUnlockModel);
            }
        }

        /// <summary>
        /// The title sprite and both labels switch between step wording and level wording;
        /// MakePixelPerfect resizes the sprite to the newly chosen image.
        /// </summary>
        void CheckUpLevelOrStep()
        {
            if (m_tongXuan.IsStep())
            {
                m_titleSpr.spriteName = "baowu_img_jinjie";
                m_upLevelTitleLab.text = LanguageManager.Instance.GetText("TongXuan", "upStepsNeed");
                m_upBtnLab.text = LanguageManager.Instance.GetText("TongXuan", "upStep");
            }
            else
            {
                m_titleSpr.spriteName = "bagua_txt_shengji";
                m_upLevelTitleLab.text = LanguageManager.Instance.GetText("TongXuan", "upLevelNeed");
                m_upBtnLab.text = LanguageManager.Instance.GetText("TongXuan", "upLevel");
            }
            m_titleSpr.MakePixelPerfect();
        }

        /// <summary>
        /// The checks run in this order, and each failure stops the request: lock state (a pop-up
        /// with the unlock text), then gold against m_needGoldNum, then goods, where a shortfall
        /// opens the source page for the id that NotEnoughGoodsId returns.
        /// </summary>
        public void OnClickUpLevelBtn()
        {
            if (m_tongXuan.IsUnlock() == false)
            {
                string content = LanguageManager.Instance.GetText("TongXuan", "tongxuanlock") + " " + TongXuanManager.Instance.GetUnlockDecs(m_tongXuan.LevelUnlockModel);
                BoxManager.intance.CreatPopMsgBox(content);
                return;
            }
            if(m_needGoldNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
                return;
            }
            if (m_tongXuan != null)
            {
                int goodsId = NotEnoughGoodsId();
                if (goodsId != -1)
                {
                    UICommon.OpenGoodsGetInfoPage(goodsId, 0);
                    return;
                }
                m_isStep = m_tongXuan.IsStep();
                TongXuanManager.Instance.TongXuanLevelUp(m_tongXuan.HeroId, m_tongXuan.Id, RequestUpLevelCallBack, null);
            }
        }

        /// <summary>
        /// Returns -1 when every goods entry is covered. Otherwise it returns the id of the last
        /// short entry in list order, because the loop does not stop at the first one. For example,
        /// with needs A×2 and B×1 and holdings A 1 and B 0, it returns B.
        /// </summary>
        int NotEnoughGoodsId()
        {
            int goodsId = -1;
            for (int i = 0; i < m_goodsItemList.Count; ++i)
            {
                int neededId = m_goodsItemList[i].ObjId;
                if (GoodsManager.Instance.GetGoodsNum(neededId) < m_goodsItemList[i].Num)
                {
                    goodsId = neededId;
                }
            }
            return goodsId;
        }

        /// <summary>
        /// Only errorCode 0 is handled, and the page keeps its state on any other code. The updated
        /// TongXuan arrives in extraObj and goes to the success page together with the step flag
        /// captured before the request.
        /// </summary>
        void RequestUpLevelCallBack(int errorCode, object extraObj, object customObj)
        {
            if(errorCode == 0)
            {
                TongXuan upLevelAfterTongXuan = extraObj as TongXuan;
                Refresh();
                TongXuanUpLevelSuccessPage upLevelBox = UIPageManager.Instance.OpenPage("TongXuan/TongXuanUpLevelSuccessPage") as TongXuanUpLevelSuccessPage;
                if (upLevelBox != null)
                {
                    upLevelBox.InitData(upLevelAfterTongXuan, m_isStep);
                }
                // At maximum level there is no next level to show, so this page closes; the parent
                // page is still refreshed after that.
                if (upLevelAfterTongXuan.IsMaxLevel())
                {
                    Close();
                }
                if (m_tongXuanPage != null)
                {
                    m_tongXuanPage.Refresh();
                }
            }
        }

        /// <summary>
        /// Drops the references to the entry and the parent page and empties the goods list; a
        /// later DoOpen rebuilds everything from the options.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            m_tongXuan = null;
            m_tongXuanPage = null;
            if (m_goodsItemList != null)
            {
                m_goodsItemList.Clear();
            }
        }
    }
}
