/*
 * Drives the arena main page, which shows the player's rank and power, a tabbed list of match
 * opponents, top heroes or battle logs, and the buttons for challenging, worshipping, resetting
 * and refreshing. Mode-specific behaviour (arena or tianti) lives in an ArenaMianPageInterBase
 * object that DoOpen picks from the page options. The page builds its top bars through that object
 * and asks it for server data. The object calls back into public methods such as Init,
 * InitPlayerTabCells and the SetCan* layout methods. Button handlers mostly forward to that
 * object, and Update re-runs its button refresh once a second while the attack cooldown is
 * counting down.
 */
using System;
using System.Collections.Generic;

using CysaVel.PB;

using UnityEngine;

namespace CysaVel.UI
{
	public class UIArenaMainPage : UIPage
	{
		public enum ShowType
		{
			MATCH,
			HERO,
			LOG
		}

		/// <summary>
		/// Selects which ArenaMianPageInterBase implementation CreatType builds; NONE has no case
		/// there.
		/// </summary>
		public enum AreanPageType
		{
			NONE,
			ARENA,
			TIANTI
		}

		public const int MATCH_COUNT = 5;
		public UILabel m_OnekeyBtnLB;
		public GameObject m_OnekeyBtn;
		public GameObject m_battleBtn;
		/// <summary>
		/// Reset to ARENA on every open, then overridden by the AreanPageType option.
		/// </summary>
		private AreanPageType m_AreanPageType = AreanPageType.ARENA;

		/// <summary>
		/// Created in CreatType; every forwarding handler and the ShowPlayer setter depend on it
		/// being set first.
		/// </summary>
		private ArenaMianPageInterBase m_pageInterBase;

		public GameObject m_arenashop;
		public GameObject m_pointReward;
		public GameObject m_changeTeamGm;

		public UILabel m_rankTitle;
		public UILabel m_rankLb;
		public UILabel m_powerTitle;
		public UILabel m_powerLb;
		public UILabel m_refreshMatchCost;
		public GameObject m_powerObj;
		public GameObject m_refreshCostObj;
		public GameObject m_refreshCostSp;

		public UILabel m_matchLb;
		public UILabel m_heroLb;
		public UILabel m_myTeamLb;
		public UILabel m_shop;
		public UILabel m_slogn;
		public UILabel m_arenaReward;

		public UIScrollView m_scrollView;
		public UIGrid m_grid;


		public GameObject m_challengeObj;
		public GameObject m_worshipObj;
		public GameObject m_resetObj;
		public GameObject m_changeTeamObj;
		public GameObject m_buyObjReset;
		public GameObject m_resetCost;
		public UILabel m_challengeLb;
		public UILabel m_worshipLb;
		public UILabel m_resetLb;
		public UILabel m_resetCostLb;
		public UILabel m_changeTeamLb;
		public UILabel m_buyLb;
		public UILabel m_leftChallengeTime;
		public UILabel m_leftWorshipTime;
		public UILabel m_canBattleTime;


		public GameObject m_heroModel;
		public UITab m_playerTab;
		public UITab m_typeTab;

		public UIWidget m_TopBar;

		public UIRedTip m_randRewardTip;
		public UIRedTip m_pointRewardTip;
		public UILabel m_cdTimeLb;

		public GameObject m_addNeedReset;
		public GameObject m_addNotNeedReset;

		/// <summary>
		/// Current list tab; OnPageTabChange casts the tab index straight to this enum, so tab 0 is
		/// MATCH, 1 is HERO and 2 is LOG.
		/// </summary>
		public ShowType m_type = ShowType.MATCH;
		private ArenaPlayer m_showPlayer;
		public List<ArenaPlayer> m_players;
		SpinWithMouse spinComp;
		public ArenaInfo m_ArenaInfo = null;
		/// <summary>
		/// Opponent to preselect on the MATCH tab, taken from guide options; InitPlayerTabCells
		/// clamps it to the list length.
		/// </summary>
		private int m_playerIndex = 0;
		public bool isBattle = false;
		public bool isAllClose = false;
		public GameObject widget;

		/// <summary>
		/// Number of leading ShowPlayers entries treated as heroes; match opponents start right
		/// after them.
		/// </summary>
		public int WORSHIP_COUNT = 10;
		/// <summary>
		/// Set by SetCanBattle while the attack cooldown is running, which enables the
		/// once-per-second tick in Update.
		/// </summary>
		public bool isCanRfreshTime = false;
		/// <summary>
		/// Seconds left until the next tick in Update; reset to 1 after each tick.
		/// </summary>
		private float refreshTime = 1.0f;

		public ArenaPlayer ShowPlayer
		{
			get { return m_showPlayer; }
			// Assigning, including null on the LOG tab, always makes the interaction object
			// refresh its hero display.
			set
			{
				m_showPlayer = value;
				m_pageInterBase.SetShowHero();
			}
		}

		protected override void DoOpen()
		{
			base.DoOpen();
			m_AreanPageType = AreanPageType.ARENA;
			// Int32.TryParse writes 0 when parsing fails, so a non-numeric option value becomes
			// NONE rather than keeping ARENA.
			if (m_options.ContainsKey("AreanPageType"))
			{
				int areanPageType = (int)m_AreanPageType;
				Int32.TryParse(m_options["AreanPageType"], out areanPageType);
				m_AreanPageType = (AreanPageType)areanPageType;
			}
			BaseInit();
			// Must run before CreateTopBar and GetSerData, because both go through
			// m_pageInterBase.
			CreatType();
			isAllClose = false;

			PageIsDone = false;

			CreateTopBar();
			bool isneedServer = true;
			if (m_options.ContainsKey("isneeedServer"))
			{
				// Only the value 1 means fetch; the page is opened with isneeedServer=0 by
				// OutEnterArenaCallBack, because the data was just loaded.
				isneedServer = int.Parse(m_options["isneeedServer"]) == 1 ? true : false;
			}
			// true为需要从服务器获取数据  false为不需要获取服务器数据
			m_type = ShowType.MATCH;
			if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("playerIndex"))
			{
				m_playerIndex = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["playerIndex"]);
			}
			// Hands the fetch decision to the mode object, which is expected to fill the page
			// through Init and the other public setters.
			m_pageInterBase.GetSerData(isneedServer);
			isneedServer = true;

			// Stores 1 back into the options so that any later reopen with these options fetches
			// from the server again.
			SetOptionValue("isneeedServer", "1");

			//明星礼包  竞技失败
			PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.ArenaFail);
		}

		public void OnClickOnekSweep()
		{
			if (m_showPlayer != null)
			{
				UIArenaSweepPage.OpenSweepPage(m_showPlayer.Uid);
			}
		}

		/// <summary>
		/// Leaves m_pageInterBase untouched when the type is NONE.
		/// </summary>
		private void CreatType()
		{
			switch (m_AreanPageType)
			{
				case AreanPageType.ARENA:
					m_pageInterBase = new ArenaMianPageInter(this);
					break;
				case AreanPageType.TIANTI:
					m_pageInterBase = new TiantiMianPageInter(this);
					break;
			}
		}

		/// <summary>
		/// Rank and point reward tips are rechecked only in arena mode when a page that covered
		/// this one goes away, since a reward may have been claimed there.
		/// </summary>
		public override void OnCoverPageRemove(UIPage coverPage)
		{
			base.OnCoverPageRemove(coverPage);
			switch (m_AreanPageType)
			{
				case AreanPageType.ARENA:
					UpdateRedTip();
					break;
			}
		}

		void UpdateRedTip()
		{
			if (ArenaManager.Instance.GetTipRedRankRewardState() == TipRedState.Show)
			{
				m_randRewardTip.ShowTip();
			}
			else
			{
				m_randRewardTip.HideTip();
			}
			// Re-initialises the point reward tip before reading its state, while the rank tip
			// keeps the setup done in BaseInit.
			m_pointRewardTip.Init(TipRedShowType.ArenaPointReward);
			if (ArenaManager.Instance.GetTipRedPointRewardState() == TipRedState.Show)
			{
				m_pointRewardTip.ShowTip();
			}
			else
			{
				m_pointRewardTip.HideTip();
			}
		}

		/// <summary>
		/// Builds two nested bars: a page top bar configured by the mode object and anchored under
		/// widget, then a currency bar showing money and ruby placed inside its m_topbarRoot.
		/// </summary>
		private void CreateTopBar()
		{
			GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
			PageTopBar pageTopBar = topbar.GetComponent<PageTopBar>();
			m_pageInterBase.CreateTopBar(pageTopBar);
			UITools.AddChild(topbar, widget);
			pageTopBar.SetAnchorByParent();

			GameObject curTopBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			curTopBar.GetComponent<TopBar>().Init(new List<TopBar.TopType>()
			{
				TopBar.TopType.MONEY,
				TopBar.TopType.RUBY
			}, 20f, TopBar.ShowType.NORMAL);
			UITools.AddChildAutoDepth(curTopBar, pageTopBar.m_topbarRoot);
		}

		void BaseInit()
		{
			m_rankTitle.text = LanguageManager.Instance.GetText("arena", "myrankTitle");
			m_powerTitle.text = LanguageManager.Instance.GetText("arena", "powerTitle");
			m_resetLb.text = LanguageManager.Instance.GetText("arena", "resetBtn");
			m_challengeLb.text = LanguageManager.Instance.GetText("arena", "beginChallenge");
			m_changeTeamLb.text = LanguageManager.Instance.GetText("arena", "changeTeam");
			m_heroLb.text = LanguageManager.Instance.GetText("arena", "heros");
			m_matchLb.text = LanguageManager.Instance.GetText("arena", "myMatch");
			m_myTeamLb.text = LanguageManager.Instance.GetText("arena", "myTeam");
			m_shop.text = LanguageManager.Instance.GetText("arena", "arenaShop");
			m_arenaReward.text = LanguageManager.Instance.GetText("arena", "activeReward");
			m_slogn.text = LanguageManager.Instance.GetText("arena", "manifesto");
			m_OnekeyBtnLB.text = LanguageManager.Instance.GetText("common", "onekeyarenabatle");

			m_randRewardTip.Init(TipRedShowType.ArenaRankReward);
			m_pointRewardTip.Init(TipRedShowType.ArenaPointReward);

			// Starts with the single challenge button layout; SetOnekeySweepShow may widen it
			// later.
			SetNormalBattle();
		}

		public void InitShowTab()
		{
			if (m_typeTab != null)
			{
				m_pageInterBase.CreatTab();
			}
		}

		/// <summary>
		/// Entry point from other screens: loads arena info first, then opens this page without a
		/// second fetch.
		/// </summary>
		public static void SendServerGetData()
		{
			ArenaManager.Instance.GetEnterArenaInfo(new LogicDelegate(OutEnterArenaCallBack), null);
		}

		/// <summary>
		/// Success opens the main page. Error 1010 opens the hero display page with type=4. Any
		/// other error code does nothing.
		/// </summary>
		private static void OutEnterArenaCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				UIPageManager.Instance.OpenPage("Arena/UIArenaMainPage", "isneeedServer=0", true);
			}
			else if (errorCode == 1010)
			{
				UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=4", true);
			}
		}

		/// <summary>
		/// Order matters: tabs first, then red tips, then ReFreshData, which also stores
		/// m_ArenaInfo for SetChangeOtherPlayer.
		/// </summary>
		public void Init()
		{
			InitShowTab();
			UpdateRedTip();
			ReFreshData();
		}


		void ReFreshData()
		{
			m_ArenaInfo = ArenaManager.Instance.CurArenaInfo;
			// A rank of 0 or below is shown as the "rank not reached" text instead of a number.
			if (m_ArenaInfo.CurRank > 0)
			{
				m_rankLb.text = m_ArenaInfo.CurRank.ToString();
			}
			else
			{
				m_rankLb.text = LanguageManager.Instance.GetText("arena", "rankNotReach");
			}
			m_powerLb.text = "[i]" + m_ArenaInfo.ArenaFightPower.ToString() + "[-]";
			SetChangeOtherPlayer();
		}

		public void SetBattleCount()
		{
			m_pageInterBase.RefreshButton();
		}
		/// <summary>
		/// Rebuilds the grid and a fresh tab list from players. A created object without a
		/// UIArenaPlayerCell still goes into the grid but gets no tab entry.
		/// </summary>
		public void InitPlayerTabCells(List<ArenaPlayer> players)
		{
			m_playerTab.m_tabs = new List<UITabCell>();
			m_players = players;
			UITools.CleanParentChlid(m_grid.gameObject);
			for (int i = 0; i<players.Count; i++)
			{
				GameObject gm = UITools.CreatObj("UI/Pages/Arena/UIArenaPlayerCell");
				UIArenaPlayerCell cell = gm.GetComponent<UIArenaPlayerCell>();
				if (cell != null)
				{
					m_playerTab.m_tabs.Add(cell.m_tab_cell);
					cell.Init(players[i], i, Kuafutype.DEFAULT);
					cell.m_drag.scrollView = m_scrollView;
				}
				UITools.AddChild(gm, m_grid.gameObject);
			}
			m_grid.enabled = true;
			m_grid.Reposition();
			if (m_type == ShowType.MATCH)
			{
				// Scrolls before clamping, so the offset uses the requested index even when it is
				// past the list end.
				SetScrollViewOffset(m_playerIndex);
				// Clamps an index beyond the list to the last entry. For example, index 7 with 5
				// players becomes 4, and any index with an empty list becomes -1.
				m_playerIndex = m_playerIndex < m_players.Count ? m_playerIndex : m_players.Count - 1;
				m_playerTab.Init(m_playerIndex, OnPlayerTabChange);
			}
			else
			{
				if (m_players.Count > 0)
				{

					m_playerTab.Init(0, OnPlayerTabChange);
				}
				else
				{
					// -1 selects no tab when the hero list is empty.
					m_playerTab.Init(-1, OnPlayerTabChange);
				}
			}
		}

		/// <summary>
		/// Fills the shared grid with log cells after clearing it, then scrolls back to the top;
		/// called from the battle log callback.
		/// </summary>
		public void InitBattleLog(List<ArenaBattleLog> logs)
		{
			UITools.CleanParentChlid(m_grid.gameObject);
			for (int i = 0; i < logs.Count; i++)
			{
				GameObject gm = UITools.CreatObj("UI/Pages/Arena/UIArenaLogCell");
				if (gm != null)
				{
					UIArenaLogCell cell = gm.GetComponent<UIArenaLogCell>();
					if (cell != null)
					{
						cell.Init(logs[i]);
					}
				}
				UITools.AddChild(gm, m_grid.gameObject);
			}
			m_grid.enabled = true;
			m_grid.Reposition();
			m_scrollView.ResetPosition();
		}

		public List<ArenaPlayer> GetHeroList()
		{
			List<ArenaPlayer> players = ArenaManager.Instance.CurArenaInfo.ShowPlayers;
			// With 15 players this returns entries 0 to 9; with 10 or fewer it returns the whole
			// list.
			if (players.Count > WORSHIP_COUNT)
			{
				return players.GetRange(0, WORSHIP_COUNT);
			}
			return players;
		}

		public List<ArenaPlayer> GetMatchList()
		{
			List<ArenaPlayer> players = ArenaManager.Instance.CurArenaInfo.ShowPlayers;
			// With 15 or more players this returns entries 10 to 14. Below 15 it returns the whole
			// list, hero entries included; 12 players, for example, yields all 12.
			if (players.Count >= (WORSHIP_COUNT + MATCH_COUNT))
			{
				return players.GetRange(WORSHIP_COUNT, MATCH_COUNT);
			}
			return players;
		}

		public bool OnPageTabChange(int index)
		{
			m_type = (ShowType)index;
			RefreshShowType();
			PageIsDone = true;
			return true;
		}

		public bool OnPlayerTabChange(int index)
		{
			// Indexes outside the list, such as -1 from an empty tab, skip the hero display but
			// still mark the page done.
			if (m_players.Count > index && index >= 0)
			{
				ShowPlayer = m_players[index];
				Hero hero = m_showPlayer.Heros[m_showPlayer.CaptainHeroId];
				if (hero == null)
				{
					// Falls back to a generated default hero when the player's captain entry is
					// null.
					hero = HeroManager.Instance.GenerateDefalutHero(m_showPlayer.CaptainHeroId);
				}
				RefreshHeroModel(hero);
			}
			PageIsDone = true;
			return true;
		}

		public void RefreshHeroModel(Hero hero)
		{
			if (hero == null)
			{
				return;
			}
			GameObject obj = UITools.CreatHeroModelByHero(hero, m_heroModel, null, false, false, Hero.HeroModelUseType.ZhenRong, true);
			if (obj != null)
			{
				// Loops the idle animation and turns the model to a fixed angle so it faces the
				// camera slightly sideways.
				UITools.PlayModelAni(hero.Model.resoureName, obj, WrapMode.Loop, "idle");
				obj.transform.localEulerAngles = new Vector3(-4, 170, 0.8f);
			}
		}

		/// <summary>
		/// Clears the grid and hero model and scrolls to the top before filling the list for the
		/// new tab. LOG has no player list, so it clears the shown player and waits for the
		/// asynchronous log request.
		/// </summary>
		public void RefreshShowType()
		{
			UITools.CleanParentChlid(m_grid.gameObject);
			UITools.CleanParentChlid(m_heroModel);
			SetScrollViewOffset(0);
			switch (m_type)
			{
				case ShowType.HERO:
					m_refreshCostObj.gameObject.SetActive(false);
					// The power block sits at x=161 when the refresh cost is hidden and moves to
					// x=58 on the MATCH tab to make room for it.
					m_powerObj.transform.localPosition = new Vector3(161, 0, 0);
					InitPlayerTabCells(GetHeroList());
					break;
				case ShowType.MATCH:
					m_refreshCostObj.gameObject.SetActive(true);
					m_powerObj.transform.localPosition = new Vector3(58, 0, 0);
					m_refreshMatchCost.text = ArenaManager.Instance.CurArenaInfo.GetRefreshPlayersCostRuby().ToString();
					InitPlayerTabCells(GetMatchList());
					break;
				case ShowType.LOG:
					m_refreshCostObj.gameObject.SetActive(false);
					m_powerObj.transform.localPosition = new Vector3(161, 0, 0);
					ShowPlayer = null;
					GetBattleLogInfo();
					break;
			}
		}

		public void SetCanWorship()
		{
			m_challengeObj.SetActive(false);
			m_worshipObj.SetActive(true);
			m_resetObj.SetActive(false);
			m_changeTeamObj.SetActive(false);
			m_leftWorshipTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftWorshipTime"),
					ArenaManager.Instance.CurArenaInfo.GetLeftWorshipCount());
			m_worshipLb.text = LanguageManager.Instance.GetText("arena", "worship");
		}

		public void SetOnekeySweepShow()
		{
			// The sweep button needs all three conditions: module switched on, MATCH tab and arena
			// mode. Otherwise the layout falls back to the single button.
			if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.ArenaSweepOnOff) && m_type == ShowType.MATCH && m_AreanPageType == AreanPageType.ARENA)
			{
				m_OnekeyBtn.gameObject.SetActive(true);
				// Only x changes, from 323 in the normal layout to 420.2; y and z are kept.
				m_battleBtn.transform.localPosition = new Vector3(420.2f, m_battleBtn.transform.localPosition.y, m_battleBtn.transform.localPosition.z);
			}else
			{
				SetNormalBattle();
			}
		}

		//普通单一挑战按钮
		public void SetNormalBattle()
		{
			m_OnekeyBtn.gameObject.SetActive(false);
			m_battleBtn.transform.localPosition = new Vector3(323f, m_battleBtn.transform.localPosition.y, m_battleBtn.transform.localPosition.z);
		}

		public void SetCanBattle()
		{
			m_challengeObj.SetActive(true);
			m_resetObj.SetActive(false);
			m_worshipObj.SetActive(false);
			m_changeTeamObj.SetActive(false);
			// When the cooldown is over, the challenge button shows with the remaining attempts,
			// and the add marker appears at 0 attempts. When the cooldown is still running, the
			// reset button shows with its ruby cost and the remaining time, and the
			// once-per-second refresh is enabled.
			if (ArenaManager.Instance.CurArenaInfo.IsAttackCdEnd())
			{
				m_challengeObj.SetActive(true);
				m_leftChallengeTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"), 
					  ArenaManager.Instance.CurArenaInfo.LeftAttackNum);
				m_addNotNeedReset.SetActive(ArenaManager.Instance.CurArenaInfo.LeftAttackNum <= 0);
				isCanRfreshTime = false;
				SetOnekeySweepShow();
			}
			else
			{
				m_challengeObj.SetActive(false);
				m_resetObj.SetActive(true);
				// A free reset hides the cost and moves the label to x=-29; a paid reset shows the
				// cost with the label at x=10.
				if (ArenaManager.Instance.CurArenaInfo.GetResetAttackCdCostRuby() <= 0)
				{
					m_resetCost.SetActive(false);
					m_resetLb.transform.localPosition = new Vector3(-29, 0, 0);
				}
				else
				{
					m_resetCost.SetActive(true);
					m_resetLb.transform.localPosition = new Vector3(10, 0, 0);
					m_resetCostLb.text = ArenaManager.Instance.CurArenaInfo.GetResetAttackCdCostRuby().ToString();
				}
				
				m_canBattleTime.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChallengeTime"),
					 ArenaManager.Instance.CurArenaInfo.LeftAttackNum);
				m_cdTimeLb.text = "(" + ArenaManager.Instance.CurArenaInfo.GetAttackCdLeftTimeDesc() + ")";
				m_addNeedReset.SetActive(ArenaManager.Instance.CurArenaInfo.LeftAttackNum <= 0);
				isCanRfreshTime = true;
			}
		}

		public void SetChangeTeam()
		{
			m_challengeObj.SetActive(false);
			m_resetObj.SetActive(false);
			m_worshipObj.SetActive(false);
			m_changeTeamObj.SetActive(true);
			m_changeTeamLb.text = LanguageManager.Instance.GetText("arena", "changeTeam");
		}

		public void SetChangeOtherPlayer()
		{
			// Uses m_ArenaInfo, so ReFreshData must have run first; a free refresh hides the cost
			// sprite.
			if (m_ArenaInfo.GetRefreshPlayersCostRuby() <= 0)
			{
				m_refreshCostSp.gameObject.SetActive(false);
			}
			else
			{
				m_refreshCostSp.gameObject.SetActive(true);
				m_refreshMatchCost.text = m_ArenaInfo.GetRefreshPlayersCostRuby().ToString();
			}
		}
		private void Update()
		{
			// Counts down from 1 second; a tick triggers a button refresh only when isBattle is
			// set, but the timer restarts either way.
			if(isCanRfreshTime)
			{
				refreshTime -= Time.deltaTime;
				if (refreshTime <= 0f)
				{
					if(isBattle)
					{
						SetBattleCount();
					}
					refreshTime = 1.0f;
				}
			}
			
		}

		/// <summary>
		/// Scrolls so that row index is at the bottom of the view. With cellHeight 100, view height
		/// 300 and index 4, the content height 400 exceeds 300, so clipOffset becomes (0,-100) and
		/// the view moves up by 100. Index 3 gives 300, which is not greater, so the view resets to
		/// zero.
		/// </summary>
		void SetScrollViewOffset(int index)
		{
			UIPanel panel = m_scrollView.GetComponent<UIPanel>();
			if (panel != null)
			{
				float viewSize = panel.GetViewSize().y;
				if (index * m_grid.cellHeight > viewSize)
				{
					float hight = m_grid.cellHeight * index;
					// The clip offset and the transform move by the same amount in opposite
					// directions, which keeps the clip region over the same content.
					panel.clipOffset = new Vector2(0, -(hight - viewSize));
					m_scrollView.transform.localPosition = new Vector3(0, hight - viewSize, 0);
				}
				else
				{
					panel.clipOffset = new Vector2(0, 0);
					m_scrollView.transform.localPosition = Vector3.zero;
				}
			}
		}

		public void OnBuyBattleCountBtn()
		{
			m_pageInterBase.OnClickBuyAttactCount();
		}

		public void OnResetBtn()
		{
			m_pageInterBase.OnClickResetAttactCd();
		}

		public void OnClickChangeBtn()
		{
			m_pageInterBase.OnClickRefreshPlayer();
		}

		public void OnClickManifestoBtn()
		{
			UIArenaManifestoPage page = UIPageManager.Instance.OpenPage("Arena/UIArenaManifestoPage", string.Empty, true) as UIArenaManifestoPage;
			// Init reads the current slogan, so it runs only after the page exists.
			page.Init();
		}

		public void OnClickShopBtn()
		{
			m_pageInterBase.OnClickShop();
		}

		public void OnClickRewardBtn()
		{
			UIPageManager.Instance.OpenPage("Arena/UIArenaRewardPage", "type=0", true);
		}

		public void GetBattleLogInfo()
		{
			ArenaManager.Instance.GetBattleLogs(new LogicDelegate(OnClickBattleInfoCallBack), null);
		}

		public void OnClickBattleInfoCallBack(int errorCode, object extraObj, object customObj)
		{
			// Failed log requests leave the grid empty.
			if (errorCode == 0)
			{
				List<ArenaBattleLog> logs = extraObj as List<ArenaBattleLog>;
				InitBattleLog(logs);
			}
		}
		public void OnClickRulesBtn()
		{
			m_pageInterBase.OnClickRulesRewards();
		}

		public void OnClickChooseHero()
		{
			m_pageInterBase.OnClickChangeTeam();
		}

		public void AllClose()
		{
			// The flag is set before Close so that close handling can tell a full close from a
			// normal one.
			isAllClose = true;
			Close();
		}

		public void OnClickCheckPlayerInfo()
		{
			m_pageInterBase.OnClickGetPlayerDetailInfo();
		}

		public void OnClcikBattle()
		{
			m_pageInterBase.OnClickAttact();
		}

		public void OnClickWorship()
		{
			m_pageInterBase.OnClickWordShip();
		}
	}
}
