/*
 * Runs the ladder variant of the arena main page. It fills and toggles the widgets on the shared
 * m_pageData and sends requests through KuaFuManager's TiantiManager. Each request takes a
 * callback that treats errorCode 0 as success and then repaints. GetSerData leads to SetTiantiBase
 * and then InitShowTab, either right away or after a ladder-info request. CreatTab wires tab
 * changes to OnTiantiPageChange, which rebuilds the player list (RefreshShowPlayer) and then the
 * buttons (RefreshButton, which ends with RefreshRankInfo). The click handlers check the attack
 * count, cooldown and ruby cost before any server call.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using LitJson;

namespace CysaVel.UI
{
    public class TiantiMianPageInter : ArenaMianPageInterBase
    {
        public TiantiMianPageInter(UIArenaMainPage p)
            : base(p)
        {

        }

        public override void InitInterBase()
        {
            base.InitInterBase();
            m_pageData.m_pointReward.gameObject.SetActive(false);
            m_pageData.m_arenashop.gameObject.SetActive(true);
            m_pageData.m_worshipLb.text = LanguageManager.Instance.GetText("arena", "worship");
            m_pageData.m_shop.text = LanguageManager.Instance.GetText("arena", "kuafushop");
        }

        /// <summary>
        /// A rank of 0 or below means the player is unranked, so a localized text is shown in place
        /// of a number.
        /// </summary>
        private void RefreshRankInfo()
        {
            if (KuaFuManager.Instance.TiantiManager.TiantiInfo.CurRank > 0)
            {
                m_pageData.m_rankLb.text = KuaFuManager.Instance.TiantiManager.TiantiInfo.CurRank.ToString();
            }
            else
            {
                m_pageData.m_rankLb.text = LanguageManager.Instance.GetText("arena", "rankNotReach");
            }

            // The power value is wrapped in the [i] … [-] markup tags.
            m_pageData.m_powerLb.text = "[i]" + KuaFuManager.Instance.TiantiManager.TiantiInfo.Power.ToString() + "[-]";
            RefreshChangePlayerCount();
        }

        /// <summary>
        /// When the refresh cost is zero or less, the cost sprite is hidden and the cost label is
        /// left as it was.
        /// </summary>
        private void RefreshChangePlayerCount()
        {
            if (KuaFuManager.Instance.TiantiManager.TiantiInfo.GetRefreshPlayersCostRuby() <= 0)
            {
                m_pageData.m_refreshCostSp.gameObject.SetActive(false);
                return;
            }
            m_pageData.m_refreshCostSp.gameObject.SetActive(true);
            m_pageData.m_refreshMatchCost.text = KuaFuManager.Instance.TiantiManager.TiantiInfo.GetRefreshPlayersCostRuby().ToString();
        }

        /// <summary>
        /// Requests ladder info first and opens the arena page only from the callback, so the page
        /// is never opened without fresh data.
        /// </summary>
        public static void OutEnterTianti()
        {
            KuaFuManager.Instance.TiantiManager.GetTianTiInfo(OutEnterTaintiCallBack);
        }

        private static void OutEnterTaintiCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The query passes isneeedServer=0 and AreanPageType=2 to the page being opened.
                UIPageManager.Instance.OpenPage("Arena/UIArenaMainPage", "isneeedServer=0&AreanPageType=2");
            }
            else
            {
                LogFact.Inst().LogError("服务器返回  失败  请求天梯数据的时候");
            }
        }

        /// <summary>
        /// With isNeedSer true, the tab setup waits for the ladder-info reply. With false, it uses
        /// the data already held in TiantiInfo.
        /// </summary>
        public override void GetSerData(bool isNeedSer)
        {
            base.GetSerData(isNeedSer);
            if (isNeedSer)
            {
                KuaFuManager.Instance.TiantiManager.GetTianTiInfo(InEnterTaintiCallBack);
            }
            else
            {
                SetTiantiBase();
            }
        }
        
        void InEnterTaintiCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                SetTiantiBase();
            }
            else
            {
                LogFact.Inst().LogError("服务器返回  失败  请求天梯数据的时候");
            }
        }

        /// <summary>
        /// A player who has not entered the ladder is forced onto the HERO view, and tabs 0 and 2
        /// are hidden before InitShowTab builds the tabs.
        /// </summary>
        void SetTiantiBase()
        {
            if (!KuaFuManager.Instance.TiantiManager.TiantiInfo.IsEnterTianti)
            {
                m_pageData.m_type = UIArenaMainPage.ShowType.HERO;
                m_pageData.m_typeTab.m_tabs[0].gameObject.SetActive(false);

                m_pageData.m_typeTab.m_tabs[2].gameObject.SetActive(false);
            }
            m_pageData.InitShowTab();
        }

        public override void CreateTopBar(PageTopBar topbar)
        {
            base.CreateTopBar(topbar);
            string picName = "kuafu_txt_kuafutiantisai";
            // Any TiantiType other than the two listed keeps the default cross-server title
            // sprite.
            switch (KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiType)
            {
                case Kuafutype.KuafuTianti:
                    picName = "kuafu_txt_kuafutiantisai";
                    break;
                case Kuafutype.AllArenaTianti:
                    picName = "kuafu_txt_quanqutiantisai";
                    break;
                default:
                    break;
            }
            topbar.Init(picName, m_pageData, m_pageData.Close, m_pageData.ClosePagesRetainBottom, null);
        }

        public override void CreatTab()
        {
            base.CreatTab();
            m_pageData.m_typeTab.Init((int)m_pageData.m_type, OnTiantiPageChange);
        }

        bool OnTiantiPageChange(int index)
        {
            // The tab index is cast straight to ShowType, so the tab order must match the enum's
            // values.
            m_pageData.m_type = (UIArenaMainPage.ShowType)index;
            RefreshShowPlayer();
            RefreshButton();           
            m_pageData.PageIsDone = true;
            return true;
        }

        /// <summary>
        /// Every optional widget is hidden and the battle flags are cleared first. After that, only
        /// the active tab's case turns its own widgets back on, so nothing from the previous tab
        /// stays visible.
        /// </summary>
        public override void RefreshButton()
        {
            base.RefreshButton();
            m_pageData.isCanRfreshTime = false;
            m_pageData.m_challengeObj.SetActive(false);
            m_pageData.m_resetObj.SetActive(false);

            m_pageData.m_changeTeamObj.SetActive(false);
            m_pageData.m_changeTeamGm.gameObject.SetActive(false);

            m_pageData.m_worshipObj.SetActive(false);

            m_pageData.isCanRfreshTime = false;
            m_pageData.isBattle = false;
          
            switch (m_pageData.m_type)
            {
                case UIArenaMainPage.ShowType.MATCH:
                    // While the attack cooldown is running, the reset-cooldown block appears in
                    // place of the challenge button, and isBattle becomes true.
                    if (KuaFuManager.Instance.TiantiManager.TiantiInfo.GetAttackCdLeftTime > 0)
                    {
                        m_pageData.isCanRfreshTime = true;
                        m_pageData.m_resetObj.SetActive(true);

                        // With no ruby cost, the cost icon is hidden and the reset label moves
                        // left, to x = -29 instead of 10, so it fills the empty space.
                        if (KuaFuManager.Instance.TiantiManager.TiantiInfo.GetResetAttackCdCostRuby() <= 0)
                        {
                            m_pageData.m_resetCost.SetActive(false);
                            m_pageData.m_resetLb.transform.localPosition = new Vector3(-29, 0, 0);
                        }
                        else
                        {
                            m_pageData.m_resetCost.SetActive(true);
                            m_pageData.m_resetLb.transform.localPosition = new Vector3(10, 0, 0);
                            m_pageData.m_resetCostLb.text = KuaFuManager.Instance.TiantiManager.TiantiInfo.GetResetAttackCdCostRuby().ToString();
                        }

                        m_pageData.m_canBattleTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"), KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftAttackNum);
                        m_pageData.m_cdTimeLb.text = "(" + KuaFuManager.Instance.TiantiManager.TiantiInfo.GetAttackCdLeftTimeDesc + ")";
                        // The add-attempts prompt inside the reset block shows only when no
                        // attacks are left.
                        m_pageData.m_addNeedReset.SetActive(KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftAttackNum <= 0);
                        m_pageData.isCanRfreshTime = true;
                        m_pageData.isBattle = true;
                    }
                    else
                    {
                        m_pageData.m_challengeObj.gameObject.SetActive(true);//Is Need Reset False
                    }
                    // The remaining-attacks label and its add prompt are updated on the MATCH tab
                    // whether or not the cooldown is running.
                    m_pageData.m_leftChallengeTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"), KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftAttackNum);
                    m_pageData.m_addNotNeedReset.SetActive(KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftAttackNum <= 0);
                    break;
                case UIArenaMainPage.ShowType.HERO:
                    // The worship button appears only when a player is selected and has not been
                    // worshipped yet. It also shows how many worships are left.
                    if (m_pageData.ShowPlayer!=null)
                    {
                        if (KuaFuManager.Instance.TiantiManager.TiantiInfo.IsHaveWordShip(m_pageData.ShowPlayer.Uid))
                        {
                            m_pageData.m_worshipObj.SetActive(false);
                        }
                        else
                        {
                            m_pageData.m_worshipObj.SetActive(true);
                            m_pageData.m_leftWorshipTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftWorshipTime"), KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftWordShipCount);
                        }
                    }                    
                    break;
                case UIArenaMainPage.ShowType.LOG:
                    m_pageData.m_changeTeamGm.gameObject.SetActive(true);
                    m_pageData.m_changeTeamObj.SetActive(true);
                    break;
                default:
                    break;
            }
            // Rank, power and refresh cost are repainted after every button update, whatever the
            // tab.
            RefreshRankInfo();
        }

        /// <summary>
        /// Clears the grid and the hero model, then fills the list for the current tab. The power
        /// widget moves to x = 58 on MATCH, to leave room for the refresh cost, and to x = 161 on
        /// the other tabs.
        /// </summary>
        void RefreshShowPlayer()
        {
            UITools.CleanParentChlid(m_pageData.m_grid.gameObject);
            UITools.CleanParentChlid(m_pageData.m_heroModel);
            switch (m_pageData.m_type)
            {
                case UIArenaMainPage.ShowType.MATCH:
                    m_pageData.m_refreshCostObj.gameObject.SetActive(true);
                    m_pageData.m_challengeObj.SetActive(false);
                    m_pageData.m_powerObj.transform.localPosition = new Vector3(58, 0, 0);
                    // A refresh cost of 0 leaves the cost label empty instead of showing "0".
                    m_pageData.m_refreshMatchCost.text = KuaFuManager.Instance.TiantiManager.TiantiInfo.GetRefreshPlayersCostRuby() != 0 ?
                      KuaFuManager.Instance.TiantiManager.TiantiInfo.GetRefreshPlayersCostRuby().ToString() :
                      string.Empty;

                    InitPlayerCells(KuaFuManager.Instance.TiantiManager.TiantiInfo.BattlePlayers);
                    break;
                case UIArenaMainPage.ShowType.HERO:
                    m_pageData.m_refreshCostObj.gameObject.SetActive(false);
                    m_pageData.m_challengeObj.SetActive(false);
                    m_pageData.m_powerObj.transform.localPosition = new Vector3(161, 0, 0);
                    InitPlayerCells(KuaFuManager.Instance.TiantiManager.TiantiInfo.ShowPlayers);
                    break;
                case UIArenaMainPage.ShowType.LOG:
                    m_pageData.m_challengeObj.SetActive(false);
                    m_pageData.m_refreshCostObj.gameObject.SetActive(false);
                    m_pageData.m_powerObj.transform.localPosition = new Vector3(161, 0, 0);
                    // The battle log arrives later through GetBattleInfoCallBack. Meanwhile
                    // ShowPlayer is cleared, so SetShowHero and the detail button fall back to the
                    // player's own team.
                    KuaFuManager.Instance.TiantiManager.GetTianTiBattleLog(GetBattleInfoCallBack);
                    m_pageData.ShowPlayer = null;
                    CreatChangeTeamCount(m_pageData.m_changeTeamGm);
                    break;
                default:
                    break;
            }
        }

    /// <summary>
    /// Replaces whatever is under wg with one fresh change-team counter prefab.
    /// </summary>
    public static void CreatChangeTeamCount(GameObject wg)
    {
      UITools.CleanParentChlid(wg);
      var changeCount = UITools.CreatObj("UI/Pages/Arena/ChangeTeamCountPre");
      UITools.AddChildSafe(changeCount, wg.gameObject);
    }

    /// <summary>
    /// Failed requests are ignored silently. On success, extraObj is expected to be a
    /// List&lt;ArenaBattleLog&gt;.
    /// </summary>
    public void GetBattleInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                var battlelog = extraObj as List<ArenaBattleLog>;
                m_pageData.InitBattleLog(battlelog);
            }
        }

        /// <summary>
        /// Rebuilds the player tab list from scratch. A cell without a UIArenaPlayerCell component
        /// is still placed in the grid but gets no tab entry, so tab indices then no longer match
        /// player indices.
        /// </summary>
        void InitPlayerCells(List<ArenaPlayer> players)
        {
            m_pageData.m_playerTab.m_tabs = new List<UITabCell>();

            m_pageData.m_players = players;
            UITools.CleanParentChlid(m_pageData.m_grid.gameObject);
            for (int i = 0; i < players.Count; i++)
            {
                var cell_wg = UITools.CreatObj("UI/Pages/Arena/UIArenaPlayerCell");
                var player_cell = cell_wg.GetComponent<UIArenaPlayerCell>();
                if (player_cell != null)
                {
                    m_pageData.m_playerTab.m_tabs.Add(player_cell.m_tab_cell);
                    player_cell.Init(players[i], i, KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiType);
                    player_cell.m_drag.scrollView = m_pageData.m_scrollView;
                }

                UITools.AddChild(cell_wg, m_pageData.m_grid.gameObject);
            }
            m_pageData.m_grid.enabled = true;
            m_pageData.m_grid.Reposition();
            // After the grid is repositioned, the first player tab is selected with
            // OnPlayerTabChange as the handler, and the scroll view goes back to its start.
            m_pageData.m_playerTab.Init(0, m_pageData.OnPlayerTabChange);
            m_pageData.m_scrollView.ResetPosition();

        }

        public override void OnClickRefreshPlayer()
        {
            base.OnClickRefreshPlayer();
            // The server refresh is sent only if IsEnoughAttention accepts the current ruby cost.
            // Otherwise nothing is requested.
            if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, KuaFuManager.Instance.TiantiManager.TiantiInfo.GetRefreshPlayersCostRuby()))
            {
                KuaFuManager.Instance.TiantiManager.RefreshTiantiPlayer(RefreshPlayerCallBack);
            }
        }
        void RefreshPlayerCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // A successful refresh redraws the player list and the next refresh cost.
                RefreshShowPlayer();
                RefreshChangePlayerCount();
            }
        }

        /// <summary>
        /// Opens a confirmation box with the cooldown-reset ruby cost. The actual request waits for
        /// OnClickResetCallBack.
        /// </summary>
        public override void OnClickResetAttactCd()
        {
            base.OnClickResetAttactCd();
            string title = LanguageManager.Instance.GetText("arena", "cleanCdTitle");
            string textNeed = LanguageManager.Instance.GetText("arena", "cleancd");
            string count = KuaFuManager.Instance.TiantiManager.TiantiInfo.GetResetAttackCdCostRuby().ToString();
            string textHave = LanguageManager.Instance.GetText("arena", "isReset") + "?";
            BoxManager.intance.CreatNeedEcomTwoBtnBox(textNeed, ShowEconomyEnum.Ruby, count, textHave, OnClickResetCallBack, title);
        }

        void OnClickResetCallBack(bool yes)
        {
            // The ruby check runs again on confirmation, because the cost is read fresh here and
            // not from the box.
            if (yes && AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, KuaFuManager.Instance.TiantiManager.TiantiInfo.GetResetAttackCdCostRuby()))
            {
                KuaFuManager.Instance.TiantiManager.ResetAttactCd(ResetAttactCallBack);
            }
        }

        void ResetAttactCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshButton();
            }
        }

        public override void OnClickBuyAttactCount()
        {
            base.OnClickBuyAttactCount();

            // When IsCanBuyAttactCount is false, a "max bought" message is shown and no box opens.
            // The box text shows purchases so far as BuyAttackNumDayCount/MaxBuyNum.
            if (KuaFuManager.Instance.TiantiManager.TiantiInfo.IsCanBuyAttactCount())
            {
                string title = LanguageManager.Instance.GetText("arena", "buyCountTitle");
                string textNeed = LanguageManager.Instance.GetText("arena", "buycountneedTitle");
                string count = KuaFuManager.Instance.TiantiManager.TiantiInfo.GetBuyAttackNumCostRuby().ToString();
                string textHave = LanguageManager.Instance.GetText("arena", "butcountDecs")
                    + KuaFuManager.Instance.TiantiManager.TiantiInfo.BuyAttackNumDayCount + "/" + KuaFuManager.Instance.TiantiManager.TiantiInfo.MaxBuyNum;
                BoxManager.intance.CreatNeedEcomTwoBtnBox(textNeed, ShowEconomyEnum.Ruby, count, textHave, BuyAttactCount, title);
                
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "maxbuyattact"));
            }

        }

        void BuyAttactCount(bool yes)
        {
            if (yes && AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, KuaFuManager.Instance.TiantiManager.TiantiInfo.GetBuyAttackNumCostRuby()))
            {
                KuaFuManager.Instance.TiantiManager.BuyTiantiAttactCount(BuyAttactCountCallBack);
            }
        }

        void BuyAttactCountCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshButton();
            }
        }

        public override void OnClickChangeTeam()
        {
            base.OnClickChangeTeam();
            // With change-team uses left, the hero selection page opens in Kuafu mode. Otherwise
            // the buy-change-team flow starts.
            if (KuaFuManager.Instance.KuafuTeam.LeftChangeTeamCount > 0)
            {
        UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=" + (int)HeroPageType.Kuafu);
            }
            else
            {
                ChangeTeamCountPre.BuyChangeTeam();
            }
        }

        /// <summary>
        /// 获取阵容信息
        /// </summary>
        public override void OnClickGetPlayerDetailInfo()
        {
            base.OnClickGetPlayerDetailInfo();
            // With an opponent selected, that player's details are requested by uid and server id.
            // With none selected, the player's own info page opens, but only if the PLAYER_INFO
            // module is unlocked.
            if (m_pageData.ShowPlayer != null)
            {
                KuaFuManager.Instance.GetKuafuPlayerInfo(m_pageData.ShowPlayer.Uid, m_pageData.ShowPlayer.Serverid, ReceiveGetPlayerDetailInfoMessage);
            }
            else
            {
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAYER_INFO))
                {
                    UIPageManager.Instance.OpenPage("PlayerInfo/UISelfInfoPage", string.Empty);
                }
            }
        }

        void ReceiveGetPlayerDetailInfoMessage(int errorCode, object obj1, object obj2)
        {
            if (errorCode == 0)
            {
                // obj1 is cast with 'as', so a reply of another type gives null here.
                var msg = obj1 as SCGetKuafuPlayerDetailInfo;
                if(msg.playerDetailInfo!=null)
                {
                    var page = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty) as UIPlayerInfoPage;
                    page.RefreshData(msg.playerDetailInfo, true);
                }
                else
                {
                LogFact.Inst().LogError("服务器传过来的    SCGetKuafuPlayerDetailInfo  msg.playerDetailInfo  为null");
                }
            }
        }

        public override void OnClickRulesRewards()
        {
            base.OnClickRulesRewards();
            UIArenaRulesPage.OpenArenaRulesPage(KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiType);
        }

        /// <summary>
        /// If attacks are left and the cooldown has ended, the battle request is sent with the
        /// selected player's uid and rank. If attacks are left but the cooldown is running, the
        /// click becomes the reset-cooldown dialog. If no attacks are left, a message is shown.
        /// </summary>
        public override void OnClickAttact()
        {
            base.OnClickAttact();
            if (KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftAttackNum > 0)
            {
                if (KuaFuManager.Instance.TiantiManager.TiantiInfo.GetAttackCdLeftTime <= 0)
                {
                    // This uses m_pageData.ShowPlayer with no null check, so the attack button
                    // must only be reachable while a player is selected.
                    KuaFuManager.Instance.TiantiManager.EnterTiantiBattle(m_pageData.ShowPlayer.Uid, m_pageData.ShowPlayer.CurArenaRank, EnterTiantiBattleCallBack);
                }
                else
                {
                    OnClickResetAttactCd();
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "nobattlecount"));
            }
        }

        void EnterTiantiBattleCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Leaving the MMO scene for the ladder battle happens only after the server
                // accepts the battle.
                SceneManager.Instance.RequestLeaveMmoSceneToKuafuTianti();
            }
        }

        /// <summary>
        /// With a player selected, only the buttons are refreshed. Without one, the player's own
        /// team captain is shown (if found), the change-team view is set, and battling is turned
        /// off.
        /// </summary>
        public override void SetShowHero()
        {
            base.SetShowHero();
            if (m_pageData.ShowPlayer != null)
            {
                RefreshButton();
            }
            else
            {
                var hero = HeroManager.Instance.GetHero(KuaFuManager.Instance.KuafuTeam.CaptationId);
                if (hero != null)
                {
                    m_pageData.RefreshHeroModel(hero);
                }
                m_pageData.SetChangeTeam();                
                m_pageData.isBattle = false;
            }
            

        }

        public override void OnClickWordShip()
        {
            base.OnClickWordShip();
            // Worship is requested only when worships are left. ShowPlayer must be non-null here,
            // since its Uid is read directly.
            if (KuaFuManager.Instance.TiantiManager.TiantiInfo.LeftWordShipCount > 0)
            {
                KuaFuManager.Instance.TiantiManager.WordShipPlayer(m_pageData.ShowPlayer.Uid, WordShipCallBack);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "noTimeWorship"));
            }
        }

        void WordShipCallBack(int errorCode, object extraObj, object customObj)
        {
            
            if (errorCode == 0)
            {
                m_pageData.ShowPlayer = m_pageData.ShowPlayer;
                // On success, extraObj is unboxed as an int, the number of points gained, and
                // appended to the success message.
                int addPoint = (int)extraObj;
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "onekeyTiantisuccess") + addPoint);
            }
        }

        public override void OnClickShop()
        {
            base.OnClickShop();
            // The cross-race shop opens only if its module is unlocked; otherwise the click does
            // nothing here.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.CROCSS_RACE_SHOP))
            {
        UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + (int)DictShopTypeEnum.CrossRaceShop);
            }
        }
    }
}
