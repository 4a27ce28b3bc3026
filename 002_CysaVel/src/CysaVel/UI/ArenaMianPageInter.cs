/*
 * Drives the arena main page for a UIArenaMainPage by overriding the hooks of
 * ArenaMianPageInterBase. It changes page widgets through m_pageData and reads arena state from
 * ArenaManager.Instance.CurArenaInfo. Most player actions follow one path: check local state such
 * as attacks left, cooldown or ruby balance, then send an ArenaManager or NetManager request with
 * a callback defined here. In each callback an error code of 0 means success and updates the page
 * through m_pageData. A few known non-zero codes show a localized popup or open another page, and
 * all other codes are ignored. GetSerData either fetches arena entry info from the server before
 * initializing the page, or initializes it straight away.
 */
using UnityEngine;
namespace CysaVel.UI
{
    /// <summary>
    /// Holds no state of its own; every widget read and write goes through m_pageData, which the
    /// base constructor sets.
    /// </summary>
    public class ArenaMianPageInter : ArenaMianPageInterBase
    {
        /// <summary>
        /// The base constructor stores p in m_pageData and then calls the virtual InitInterBase, so
        /// the override here runs during construction, before this constructor's empty body.
        /// </summary>
        public ArenaMianPageInter(UIArenaMainPage p)
            : base(p)
        {
        }

        public override void InitInterBase()
        {
            base.InitInterBase();
        }

        /// <summary>
        /// isNeedSer chooses between asking the server for arena entry info first, with
        /// m_pageData.Init deferred to EnterArenaCallBack, and initializing the page at once from
        /// data already held.
        /// </summary>
        public override void GetSerData(bool isNeedSer)
        {
            base.GetSerData(isNeedSer);
            if( isNeedSer )
            {
                ArenaManager.Instance.GetEnterArenaInfo(EnterArenaCallBack);
            }
            else
            {
                m_pageData.Init();
            }
        }

        /// <summary>
        /// Only errorCode 0 initializes the page. 1010 opens the Fuben/UIBattleShowHero page with
        /// type=4 instead, and any other code leaves the page uninitialized with no message.
        /// </summary>
        void EnterArenaCallBack( int errorCode ,object extraObj ,object customObj )
        {
            if( errorCode == 0)
            {
                m_pageData.Init();
            }
            else if( errorCode  ==  1010 )
            {
                UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=4", true);
            }
        }

        public override void CreateTopBar(PageTopBar topbar)
        {
            base.CreateTopBar(topbar);
            // The top bar receives the page data plus both of the page's close handlers, Close and
            // ClosePagesRetainBottom, to call later.
            topbar.Init("jingjichang_img_taitouzi", m_pageData, m_pageData.Close, m_pageData.ClosePagesRetainBottom );
        }

        public override void CreatTab()
        {
            base.CreatTab();
            // The tab control starts on the page's current m_type, cast to int, and reports tab
            // switches to OnPageTabChange.
            m_pageData.m_typeTab.Init((int)m_pageData.m_type,m_pageData.OnPageTabChange);
        }

        public override void RefreshButton()
        {
            base.RefreshButton();
            // Switches between two button groups by whether the attack cooldown has ended. One is
            // the challenge group with the count of attacks left; the other is the reset group,
            // which also shows the remaining cooldown text.
            if( ArenaManager.Instance.CurArenaInfo.IsAttackCdEnd() )
            {
                m_pageData.m_resetObj.SetActive(false);
                m_pageData.m_challengeObj.SetActive(true);
                m_pageData.m_leftChallengeTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"), ArenaManager.Instance.CurArenaInfo.LeftAttackNum);
                // The add-count widget in each group shows only when LeftAttackNum is zero or
                // below: 0 attacks left shows it, 1 hides it.
                m_pageData.m_addNotNeedReset.SetActive(ArenaManager.Instance.CurArenaInfo.LeftAttackNum <= 0);
                // isCanRfreshTime is cleared here and set to true only in the cooldown branch
                // below.
                m_pageData.isCanRfreshTime = false;
                m_pageData.SetOnekeySweepShow();
            }
            else
            {
                m_pageData.m_resetObj.SetActive(true);
                m_pageData.m_challengeObj.SetActive(false);
                m_pageData.m_canBattleTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"), ArenaManager.Instance.CurArenaInfo.LeftAttackNum);
                // The cooldown description is wrapped in parentheses, so a description d is
                // displayed as "(d)".
                m_pageData.m_cdTimeLb.text = "(" + ArenaManager.Instance.CurArenaInfo.GetAttackCdLeftTimeDesc() + ")";
                m_pageData.m_addNeedReset.SetActive(ArenaManager.Instance.CurArenaInfo.LeftAttackNum <= 0);
                m_pageData.isCanRfreshTime = true;
            }
        }

        public override void OnClickAttact()
        {
            base.OnClickAttact();
            // The checks run in this order: attacks left, then cooldown, then the rank rule; each
            // failing check has its own outcome.
            if( ArenaManager.Instance.CurArenaInfo.LeftAttackNum > 0 )
            {
                if( ArenaManager.Instance.CurArenaInfo.IsAttackCdEnd() )
                {
                    // Targets ranked above 10 may always be challenged. A target in the top 10
                    // needs the player's own CurRank to be at or below GetAttackTenRankNeedRank.
                    // Example with that value at 50: a player ranked 30 may attack rank 5, while a
                    // player ranked 80 gets the nobattle popup showing 50.
                    if( m_pageData.ShowPlayer.CurArenaRank > 10 )
                    {
                        ArenaManager.Instance.RequestEnterArenaBattle(m_pageData.ShowPlayer.Uid, m_pageData.ShowPlayer.CurArenaRank, EnterBattleCallBacl);
                    }
                    else if( ArenaManager.Instance.CurArenaInfo.CurRank <= ArenaInfo.GetAttackTenRankNeedRank() )
                    {
                        ArenaManager.Instance.RequestEnterArenaBattle(m_pageData.ShowPlayer.Uid, m_pageData.ShowPlayer.CurArenaRank, EnterBattleCallBacl);
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("arena", "nobattle"), ArenaInfo.GetAttackTenRankNeedRank()));
                    }
                }
                else
                {
                    // While the cooldown still runs, an attack click is handed to the main page's
                    // reset button handler, found through UIPageManager by its path. Nothing
                    // happens if no page comes back or it is not a UIArenaMainPage.
                    UIPage page = UIPageManager.Instance.GetPage("Arena/UIArenaMainPage");
                    if (page != null)
                    {
                        UIArenaMainPage mainPage = page as UIArenaMainPage;
                        if (mainPage != null)
                        {
                            mainPage.OnResetBtn();
                        }
                    }
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "nobattlecount"));
            }
        }

        /// <summary>
        /// Success needs no action here. The failure codes 1001, 1002, 1005 and 1000 each show
        /// their own localized popup, and any other code is silent.
        /// </summary>
        void EnterBattleCallBacl( int errorCode,object extraObj,object customObj)
        {
            if( errorCode == 0)
            {
                
            }
            else
            {
                if( errorCode == 1001 )
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "isAttacking"));
                }
                if( errorCode == 1002 )
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "rankHasChanged"));
                }
                if( errorCode == 1005 )
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "noworship"));
                }
                if( errorCode == 1000 )
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "curSendReward"));
                }
            }
        }

        /// <summary>
        /// 买次数
        /// </summary>
        public override void OnClickBuyAttactCount()
        {
            base.OnClickBuyAttactCount();
            // There are two ways to buy. When GetBuyAttactNumGoodsNum is above 0, one arena roll
            // item is offered, shown as 1/N (holding 3 gives "1/3"). Otherwise the ruby price is
            // shown, with purchases so far against the maximum (for example "2/5").
            if (ArenaInfo.GetBuyAttactNumGoodsNum() > 0)
            {
                string title = LanguageManager.Instance.GetText("arena", "buycount");
                string wendwibtnText = LanguageManager.Instance.GetText("arena", "buyneedTitle");
                string needNum = "1/" + ArenaInfo.GetBuyAttactNumGoodsNum();
                string descText = LanguageManager.Instance.GetText("arena", "buydecs");
                BoxManager.intance.CreatNeedEcomTwoBtnBox(wendwibtnText, ShowEconomyEnum.ArenaRoll, needNum, descText, ArenaRollBuyCallBack, title);
            }
            else
            {
                string title = LanguageManager.Instance.GetText("arena", "buyCountTitle");
                string wendwibtnText = LanguageManager.Instance.GetText("arena", "buycountneedTitle");
                string needNum = m_pageData.m_ArenaInfo.GetBuyAttackNumCostRuby().ToString();
                string descText = LanguageManager.Instance.GetText("arena", "butcountDecs") + m_pageData.m_ArenaInfo.BuyAttackNumDayCount + "/" + m_pageData.m_ArenaInfo.GetBuyAttackNumMaxCount();
                BoxManager.intance.CreatNeedEcomTwoBtnBox(wendwibtnText, ShowEconomyEnum.Ruby, needNum, descText, RubyBuyCallBack, title);
            }
        }

        /// <summary>
        /// Confirming the item offer sends BuyAttackNumCount with true, without a local check of
        /// the item count; declining does nothing.
        /// </summary>
        void ArenaRollBuyCallBack( bool isYes)
        {
            if( isYes )
            {
                ArenaManager.Instance.BuyAttackNumCount(true, BuyCountCallBack);
            }
        }

        /// <summary>
        /// The ruby balance is checked against the cost again at confirmation. Only a balance at or
        /// above the cost sends BuyAttackNumCount with false; a short balance shows the common
        /// noRuby popup.
        /// </summary>
        void RubyBuyCallBack(bool isYes)
        {
            if( isYes )
            {
                if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= ArenaManager.Instance.CurArenaInfo.GetBuyAttackNumCostRuby())
                {
                    ArenaManager.Instance.BuyAttackNumCount(false, BuyCountCallBack);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
                }
            }
        }

        /// <summary>
        /// Shared by both purchase paths. On success the page's battle count display is refreshed;
        /// on failure nothing is shown.
        /// </summary>
        void BuyCountCallBack( int errorCode ,object extraObj ,object customObj )
        {
            if( errorCode == 0 )
            {
                m_pageData.SetBattleCount();
            }
        }

        /// <summary>
        /// Opens a confirm box showing the ruby price of clearing the cooldown; the request itself
        /// is sent only from ResetBoxCallBack.
        /// </summary>
        public override void OnClickResetAttactCd()
        {
            base.OnClickResetAttactCd();
            string title = LanguageManager.Instance.GetText("arena", "cleanCdTitle");
            string wendwibtnText = LanguageManager.Instance.GetText("arena", "cleancd");
            string needNum = m_pageData.m_ArenaInfo.GetResetAttackCdCostRuby().ToString();
            string descText = LanguageManager.Instance.GetText("arena", "isReset") + "?";
            BoxManager.intance.CreatNeedEcomTwoBtnBox(wendwibtnText, ShowEconomyEnum.Ruby, needNum, descText, ResetBoxCallBack, title);
        }

        void ResetBoxCallBack(bool isYes)
        {
            if (isYes)
            {
                // The balance is rechecked at confirmation, and a short balance shows the
                // not-enough-ruby notice instead of a request.
                if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= ArenaManager.Instance.CurArenaInfo.GetResetAttackCdCostRuby())
                {
                    ArenaManager.Instance.ResetAttackCD(ResetCallBack);
                }
                else
                {
                    AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                }
            }
        }

        void ResetCallBack(int errorCode ,object extraObj ,object customObj )
        {
            if( errorCode == 0 )
            {
                m_pageData.SetBattleCount();
            }
        }

        //换人
        public override void OnClickRefreshPlayer()
        {
            base.OnClickRefreshPlayer();
            // Unlike buying counts or clearing the cooldown, no confirm box is shown. A ruby
            // balance at or above GetRefreshPlayersCostRuby sends the refresh request at once.
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= ArenaManager.Instance.CurArenaInfo.GetRefreshPlayersCostRuby() )
            {
                ArenaManager.Instance.RefreshPlayers(ChangeCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        /// <summary>
        /// On success the shown opponents are swapped and the show type refreshed before the
        /// success popup. 1004 shows the too-fast message, and other codes show nothing.
        /// </summary>
        void ChangeCallBack(int errorCode ,object extraObj ,object customObj )
        {
            if( errorCode == 0 )
            {
                m_pageData.SetChangeOtherPlayer();
                m_pageData.RefreshShowType();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "refreshSuccess"));
            }
            else if( errorCode == 1004 )
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "changeArenaTooFast"));
            }
        }

        public override void OnClickRulesRewards()
        {
            base.OnClickRulesRewards();
            UIPageManager.Instance.OpenPage("Arena/UIArenaRulesPage",string.Empty, true);
        }

        public override void OnClickGetPlayerDetailInfo()
        {
            base.OnClickGetPlayerDetailInfo();
            // With an opponent shown, the click asks the server for that player's details. With
            // none shown it opens the player's own info page, and only if the PLAYER_INFO module
            // is unlocked.
            if( m_pageData.ShowPlayer != null )
            {
                SendGetPlayerDetailInfoMessage();
            }
            else if( ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAYER_INFO) )
            {
                UIPageManager.Instance.OpenPage("PlayerInfo/UISelfInfoPage", string.Empty, true); 
            }
        }

        void SendGetPlayerDetailInfoMessage()
        {
            // The request carries only the shown player's Uid; ReceiveGetPlayerDetailInfoMessage
            // handles the reply.
            CysaVel.PB.CSGetPlayerDetailInfoMessage csMessage = new CysaVel.PB.CSGetPlayerDetailInfoMessage();
            csMessage.playerId = m_pageData.ShowPlayer.Uid;
            NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSGetPlayerDetailInfoMessage, csMessage, ReceiveGetPlayerDetailInfoMessage);
        }

        void ReceiveGetPlayerDetailInfoMessage( ReceivedPacket receiveData,bool bSuccess)
        {
            // A failed request returns quietly with no popup.
            if (!bSuccess)
            {
                return;
            }
            CysaVel.PB.SCGetPlayerDetailInfoMessage pbReceive = (CysaVel.PB.SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCGetPlayerDetailInfoMessage);
            // The page is opened first and then filled through FreshData with the decoded response
            // body.
            UIPlayerInfoPage playerInfoPage = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
            playerInfoPage.FreshData(pbReceive);
        }

        //修改战阵
        public override void OnClickChangeTeam()
        {
            base.OnClickChangeTeam();
            // Opens the same Fuben/UIBattleShowHero page as error 1010 in EnterArenaCallBack, but
            // with type=5.
            UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=5", true);
        }

        //一键膜拜
        public override void OnClickWordShip()
        {
            base.OnClickWordShip();
            // The max-count check is local. Below the maximum, the worship request is sent for the
            // shown player's Uid.
            if (ArenaManager.Instance.CurArenaInfo.IsReachWorshipMaxCount())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "maxmanifesto"));
            }
            else
            {
                ArenaManager.Instance.Worship(m_pageData.ShowPlayer.Uid, WorShipCallBack);
            }
        }

        void WorShipCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                m_pageData.ShowPlayer = m_pageData.ShowPlayer;
                // On success extraObj is unboxed as an int, and that count is appended to the
                // success text.
                int count = (int)extraObj;
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "onekeysuccess") + count);
            }
        }

        //设置展示英雄
        public override void SetShowHero()
        {
            base.SetShowHero();
            // Chooses the action for the shown player. Ranks above WORSHIP_COUNT are always battle
            // targets. At or within it the player is worshipped, unless the max count is reached
            // or this Uid was already worshipped, in which case battle is offered. With
            // WORSHIP_COUNT 10: rank 12 gives battle, and rank 3 not yet worshipped gives worship.
            if (m_pageData.ShowPlayer != null)
            {
                if (m_pageData.ShowPlayer.CurArenaRank > m_pageData.WORSHIP_COUNT)
                {
                    m_pageData.isBattle = true;
                    m_pageData.SetCanBattle();
                }
                else if (m_pageData.ShowPlayer.CurArenaRank <= m_pageData.WORSHIP_COUNT)
                {
                    if( ArenaManager.Instance.CurArenaInfo.IsReachWorshipMaxCount() )
                    {
                        m_pageData.isBattle = true;
                        m_pageData.SetCanBattle();
                    }
                    else if (ArenaManager.Instance.CurArenaInfo.IsHaveWorship(m_pageData.ShowPlayer.Uid))
                    {
                        m_pageData.isBattle = true;
                        m_pageData.SetCanBattle();
                    }else
                    {
                        m_pageData.isBattle = false;
                        m_pageData.SetCanWorship();
                    }
                }
            }
            else
            {
                // With no opponent shown, the player's own arena captain hero is displayed if
                // HeroManager finds it, and the team-change mode is set.
                Hero hero = HeroManager.Instance.GetHero(UserManager.Instance.CurPlayer.AreanCaptainHeroId);
                if (hero != null)
                    m_pageData.RefreshHeroModel(hero);
                m_pageData.SetChangeTeam();
                m_pageData.isBattle = false;
            }
        }

        //商店
        public override void OnClickShop()
        {
            base.OnClickShop();
            // The shop opens with type=3 only when the GROCERIES_SHOP module is unlocked;
            // otherwise the click does nothing here.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GROCERIES_SHOP))
            {
                UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=3", true);
            }
        }
    }
}
