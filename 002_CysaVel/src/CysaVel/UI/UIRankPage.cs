/*
 * Drives a tabbed ranking page. Each ShowType tab sets its column titles and divider layout, asks
 * RankManager for that ranking filtered by country, and then fills a grid with rank cells built
 * from RankManager's player or union lists. Control runs from DoOpen into Init, then through
 * OnTabChange into RefreshShow, which resets the bottom bar, the scroll position and the titles
 * before calling the matching Get*RankInfo method. A successful reply reaches RefreshShowType
 * through InGetRankInfoCallBack. The static CreatRankPage can fetch data first and open the page
 * with server requests off, so the first fill reuses the data RankManager already holds. m_type,
 * m_countryType and the per-type m_init_state flags are shared by all these steps and decide when
 * a request is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIRankPage : UITabTogglesPage
	{


		/// <summary>
		/// Size of the first batch that RefreshShowType builds at once. Its loop breaks only when i
		/// &gt; MAX_INIT_NUM, so indices 0 through 5 (six cells) are built immediately, and the
		/// delayed loaders resume at index 6.
		/// </summary>
		private const int MAX_INIT_NUM = 5;

		// 每组加载的个数
		private const int GROUP_LOAD_NUM = 1;

		/// <summary>
		/// One flag per ShowType, indexed by the enum value and sized by COUNT. A true flag means
		/// that tab has already been fetched or filled, so its Get*RankInfo method returns early
		/// while the country filter is unchanged. RefreshShow clears every flag except the current
		/// tab's.
		/// </summary>
		private bool[] m_init_state = new bool[(int)ShowType.COUNT];

		/// <summary>
		/// Left tab list. ResetScrollLeftOffset uses it, together with m_tabGrid's cell height, to
		/// keep the selected tab in view.
		/// </summary>
		public UIScrollView m_tabScrollView;

		public UIGrid m_tabGrid;

		public UIWidget m_TopBarWg;
		/// <summary>
		/// Five column title labels. InitText writes indices 0 to 4 and SetLinePosition moves
		/// indices 1 to 4, so the list needs at least five entries.
		/// </summary>
		public List<UILabel> m_titleLbs;
		/// <summary>
		/// Column divider sprites. SetLinePosition reads and writes indices 0 to 3, so at least
		/// four are needed.
		/// </summary>
		public List<UISprite> m_lines;

		public UIScrollView m_scroll;
		public UIGrid m_rankCellGrid;
		/// <summary>
		/// Selection highlight. OnShowSelectedSp moves it under a clicked rank cell, and
		/// ChangeSelectedSpParent moves it back under the page.
		/// </summary>
		public UISprite m_selectedSp;

		// 国家 
		public UILabel m_all;
		public UILabel m_countryQi;
		public UILabel m_countryJin;
		public UILabel m_unionTitle;
		// 个人排名title
		public UILabel m_myRankTitle;
		//公会叫幸运
		public UILabel m_myRank;
		// 个人排名
		public UILabel m_bottomTitle2;
		/// <summary>
		/// Second bottom row. Only UNIONLUCK fills it, with the player's rank; SetBottomToggle and
		/// Init blank it for every type.
		/// </summary>
		public UILabel m_bottomTitleValue2;
		/// <summary>
		/// Jin country filter toggle. SetBottomToggle hides it for UNIONLUCK and shows it for all
		/// other tabs.
		/// </summary>
		public GameObject m_jinToggle;
		/// <summary>
		/// Tab control. InitTabCell hands it the current type and OnTabChange.
		/// </summary>
		public UITab m_tab;
		/// <summary>
		/// Daily update note. ShowRefreshTimeTip shows it only for BREAKTHROUGH and YEWAIKILL.
		/// </summary>
		public UILabel m_upDateTimeLb;


		/// <summary>
		/// Country filter sent with each request. OnToggleValueChange changes it.
		/// </summary>
		private RankManager.CountryType m_countryType;
		/// <summary>
		/// Filter in effect before the latest toggle change. The Get*RankInfo methods compare it
		/// with m_countryType to decide whether a tab that is already cached must be fetched again.
		/// Init resets it to ALL.
		/// </summary>
		private RankManager.CountryType m_oriCountryType;
		/// <summary>
		/// Tab kinds. Each value is also an index into m_init_state and m_Toggles, the tab index
		/// passed to m_tab, and the row number used by ResetScrollLeftOffset. The order of members
		/// therefore matters, and COUNT must stay last because it sizes the flag array.
		/// </summary>
		public enum ShowType
		{
			NONE						= -1,
			TEAMLEVEL,
			FIGHTPOWERW,
			GETSTAR,
			ARENA,
			BREAKTHROUGH,
			HEROGATHER,
			YEWAIKILL,
			UNION,
			COUNTRYBATTLEKILL,
			COUNTYBATTLECONKILL,
			UNIONLUCK,
			ZHENGBA,
			COUNT
		}

		/// <summary>
		/// Current tab. DoOpen and OnTabChange set it, and every title, layout and fetch step reads
		/// it.
		/// </summary>
		private ShowType m_type = ShowType.TEAMLEVEL;

		// 请求信息开关
		public bool isneedServer = true;
		/// <summary>
		/// Handle of the running DelayLoad coroutine, kept so RefreshShowType can stop it before
		/// rebuilding the grid.
		/// </summary>
		private Coroutine m_loadCoroutine = null;

		/// <summary>
		/// Parent object for the page top bar created in CreatTopBar.
		/// </summary>
		public GameObject widget;

		/// <summary>
		/// Reads the page options, then builds the page. The "type" option is the tab index and
		/// defaults to TEAMLEVEL when absent.
		/// </summary>
		protected override void DoOpen()
		{
			m_type = ShowType.TEAMLEVEL;

			if (m_options.ContainsKey("type"))
			{
				m_type = (ShowType)Convert.ToInt(m_options["type"]);
			}

			// When "isneeedServer" is 0, as GetRankInfoCallBack sets it, the first fetch shows the
			// data RankManager already holds instead of sending a request. The Get*RankInfo
			// methods set isneedServer back to true after that single use.
			if (m_options.ContainsKey("isneeedServer"))
			{
				isneedServer = int.Parse(m_options["isneeedServer"]) == 1;
			}

			Init(m_type);

			// The option is written back as 1 once Init has consumed it.
			SetOptionValue("isneeedServer", "1");
		}

        /// <summary>
        /// Builds the toggles, top bar, fixed texts, column titles, dividers and tab control for
        /// the given tab. It does not request data itself. OnTabChange, handed to m_tab in
        /// InitTabCell, is the path that reaches RefreshShow and the fetch methods.
        /// </summary>
        public void Init(ShowType type)
        {
			int typeInt = (int)type;
			InitToggles(typeInt);
            // Indexing m_Toggles by the enum value relies on the toggles being laid out in
            // ShowType order.
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.WuLinZhengBa))
            {
                m_Toggles[(int)ShowType.ZHENGBA].gameObject.SetActive(false);
            }

            // Each call instantiates a new set of top bar objects.
            CreatTopBar();

			// 国家
			m_all.text = LanguageManager.Instance.GetText("rank", "all");
			m_countryQi.text = LanguageManager.Instance.GetText("rank", "countryQi");
			m_countryJin.text = LanguageManager.Instance.GetText("rank", "countryJin");
			m_unionTitle.text = LanguageManager.Instance.GetText("rank", "union");

			//个人排名
			m_myRankTitle.text = LanguageManager.Instance.GetText("rank", "myRank");
			m_myRank.text = string.Empty;
			m_bottomTitle2.text = string.Empty;
			m_bottomTitleValue2.text = string.Empty;
			m_upDateTimeLb.text = LanguageManager.Instance.GetText("rank", "everyDayUpdate");
			// InitText and SetLinePosition read m_type, so they rely on DoOpen having set it
			// before calling Init.
			InitText();
			InitTabCell();
			SetLinePosition();
			// Baseline for the cache check in the Get*RankInfo methods. A fetch is skipped only
			// when this matches m_countryType and the tab's flag is set.
			m_oriCountryType = RankManager.CountryType.ALL;
		}

		/// <summary>
		/// Called from OnTabChange after RefreshShow. Every tab except the two listed hides the
		/// daily update note.
		/// </summary>
		private void ShowRefreshTimeTip()
		{
			switch (m_type)
			{
				case ShowType.BREAKTHROUGH:
				case ShowType.YEWAIKILL:
					m_upDateTimeLb.gameObject.SetActive(true);
					break;
				default:
					m_upDateTimeLb.gameObject.SetActive(false);
					break;
			}
		}

		public void InitTabCell()
		{
			if (m_tab != null)
			{

				m_tab.Init((int)m_type, OnTabChange);
			}
		}

		/// <summary>
		/// Used by RefreshShow. It rewrites the titles and dividers for m_type and blanks the
		/// player's rank until RefreshShowType fills it from a reply.
		/// </summary>
		private void RefreshTopTitleAndResetRank()
		{
			InitText();
			SetLinePosition();
			// 重置我的排名
			m_myRank.text = string.Empty;

		}
		/// <summary>
		/// Sets the five column headings for m_type from the "rank" text table. Column 0 is the
		/// rank heading for every type. Column 1 is the union name for UNION and the player for all
		/// other types. NONE and COUNT leave the headings unchanged.
		/// </summary>
		public void InitText()
		{
			switch (m_type)
			{
				case ShowType.TEAMLEVEL:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "teamLv");

						break;
					}
				case ShowType.FIGHTPOWERW:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "fightPower");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "team");

						break;
					}
				case ShowType.GETSTAR:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "checkpointsStar");

						break;
					}
				case ShowType.ARENA:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "fightPower");

						break;
					}
				case ShowType.BREAKTHROUGH:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "point");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "maxLayer");

						break;
					}
				case ShowType.HEROGATHER:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "fightPower");
						break;
					}
				case ShowType.YEWAIKILL:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "totalKills");
						break;
					}
				case ShowType.UNION:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "unionAdmin");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "totalFightPower");
						break;
					}
				case ShowType.COUNTRYBATTLEKILL:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "totalKills");
						break;
					}
				case ShowType.COUNTYBATTLECONKILL:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "conKills");
						break;
					}
				case ShowType.UNIONLUCK:
					{
						m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
						m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
						m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "union");
						m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "nvdinum");
						m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "cishu");
						break;
					}
                case ShowType.ZHENGBA:
                    {
                        m_titleLbs[0].text = LanguageManager.Instance.GetText("rank", "rank");
                        m_titleLbs[1].text = LanguageManager.Instance.GetText("rank", "actor");
                        m_titleLbs[2].text = LanguageManager.Instance.GetText("rank", "country");
                        m_titleLbs[3].text = LanguageManager.Instance.GetText("rank", "zhengbaShengChang");
                        m_titleLbs[4].text = LanguageManager.Instance.GetText("rank", "zhengBaPoint");	
                        break;
                    }
			}
		}

		/// <summary>
		/// Places the dividers for m_type and centers titles 1 to 4 between neighbouring dividers.
		/// The last title is centered between divider 3 and a fixed right edge at x 368.
		/// </summary>
		public void SetLinePosition()
		{
			// Divider 0 is fixed for all types. Only dividers 1 to 3 vary, and NONE or COUNT keep
			// their previous positions.
			m_lines[0].transform.localPosition = new Vector3(-286, 0, 0);
			switch (m_type)
			{
				case ShowType.TEAMLEVEL:
				case ShowType.GETSTAR:
				case ShowType.ARENA:
				case ShowType.BREAKTHROUGH:
				case ShowType.HEROGATHER:
				case ShowType.YEWAIKILL:
				case ShowType.UNION:
				case ShowType.COUNTRYBATTLEKILL:
				case ShowType.COUNTYBATTLECONKILL:
                case ShowType.ZHENGBA:
					{
						m_lines[1].transform.localPosition = new Vector3(-60, 0, 0);
						m_lines[2].transform.localPosition = new Vector3(57, 0, 0);
						m_lines[3].transform.localPosition = new Vector3(203, 0, 0);
						break;
					}
				case ShowType.UNIONLUCK:
					{
						m_lines[1].transform.localPosition = new Vector3(-55, 0, 0);
						m_lines[2].transform.localPosition = new Vector3(120, 0, 0);
						m_lines[3].transform.localPosition = new Vector3(263, 0, 0);

						break;
					}
				case ShowType.FIGHTPOWERW:
					{
						m_lines[1].transform.localPosition = new Vector3(-128, 0, 0);
						m_lines[2].transform.localPosition = new Vector3(-6, 0, 0);
						m_lines[3].transform.localPosition = new Vector3(168, 0, 0);
						break;
					}
				default:
					break;
			}
			// Example for TEAMLEVEL: dividers at -286, -60, 57 and 203 put titles 1 to 3 at x
			// -173, -1.5 and 130, and title 4 at (203 + 368) / 2 = 285.5. Title 0 is not moved
			// here, and y and z are set to zero.
			float position =
				(m_lines[0].transform.localPosition.x + m_lines[1].transform.localPosition.x) / 2f;
			m_titleLbs[1].transform.localPosition = new Vector3(position, 0, 0);
			position =
				(m_lines[1].transform.localPosition.x + m_lines[2].transform.localPosition.x) / 2f;
			m_titleLbs[2].transform.localPosition = new Vector3(position, 0, 0);
			position =
				(m_lines[2].transform.localPosition.x + m_lines[3].transform.localPosition.x) / 2f;
			m_titleLbs[3].transform.localPosition = new Vector3(position, 0, 0);
			position =
				(m_lines[3].transform.localPosition.x + 368) / 2f;
			m_titleLbs[4].transform.localPosition = new Vector3(position, 0, 0);
		}

		/// <summary>
		/// Resets the bottom rank texts and the country filter labels for m_type. Most tabs share
		/// the Qi and Jin labels and the Jin toggle. UNIONLUCK instead shows the union label and
		/// hides the Jin toggle.
		/// </summary>
		private void SetBottomToggle()
		{
			m_myRankTitle.text = LanguageManager.Instance.GetText("rank", "myRank");
			m_myRank.text = string.Empty;
			m_bottomTitle2.text = string.Empty;
			m_bottomTitleValue2.text = string.Empty;
			switch (m_type)
			{
				case ShowType.TEAMLEVEL:
				case ShowType.FIGHTPOWERW:
				case ShowType.GETSTAR:
				case ShowType.ARENA:
				case ShowType.BREAKTHROUGH:
				case ShowType.HEROGATHER:
				case ShowType.YEWAIKILL:
				case ShowType.UNION:
				case ShowType.COUNTRYBATTLEKILL:
				case ShowType.COUNTYBATTLECONKILL:
                case ShowType.ZHENGBA:

					{
						m_countryQi.text = LanguageManager.Instance.GetText("rank", "countryQi");
						m_countryJin.text = LanguageManager.Instance.GetText("rank", "countryJin");
						m_unionTitle.text = string.Empty;
						m_jinToggle.SetActive(true);
						break;
					}
				case ShowType.UNIONLUCK:
					{
						m_countryQi.text = string.Empty;
						m_countryJin.text = string.Empty;
						m_unionTitle.text = LanguageManager.Instance.GetText("rank", "union");
						m_jinToggle.SetActive(false);
						break;
					}
				default:
					// Reached only for NONE or COUNT. The texts stay blanked.
					LogFact.Inst().LogError("UIRankPage tab type error: " + m_type);
					break;
			}
		}

		/// <summary>
		/// Returns the rank list's scroll view and its panel clipping to the origin, so each new
		/// tab's list starts at the top.
		/// </summary>
		private void ResetScrollOffset()
		{
			m_scroll.transform.localPosition = Vector3.zero;
			m_scroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
		}

		/// <summary>
		/// Scrolls the left tab list so the selected row is visible. The row's bottom edge is max =
		/// (m_type + 1) * cellHeight. Example: ARENA (3) with cellHeight 80 gives max 320. With a
		/// panel height of 240 and a current y of 0, 320 - 0 &gt; 240, so the list moves to y 80
		/// and the clip offset to (x, -80). A row already inside the view leaves the position
		/// unchanged.
		/// </summary>
		private void ResetScrollLeftOffset()
		{
			UIPanel panel = m_tabScrollView.GetComponent<UIPanel>();
			float panelHeight = 0;
			float max = 0;
			float offset = m_tabScrollView.transform.localPosition.y;
			if (panel != null)
			{
				panelHeight = panel.height;
				max = (int)(m_type + 1) * m_tabGrid.cellHeight;
			}
			if (max - offset > panelHeight)
			{
				m_tabScrollView.transform.localPosition = new Vector3(m_tabScrollView.transform.localPosition.x, max - panelHeight, m_tabScrollView.transform.localPosition.z);
				panel.clipOffset = new Vector2(m_tabScrollView.transform.localPosition.x, -(max - panelHeight));
			}
		}

		/// <summary>
		/// Order matters here. The bottom bar, the scroll position and the titles are reset before
		/// the fetch, because a fetch with isneedServer false fills the grid synchronously inside
		/// the switch.
		/// </summary>
		public void RefreshShow()
		{
			SetBottomToggle();
			ResetScrollOffset();
			RefreshTopTitleAndResetRank();
			switch (m_type)
			{
				case ShowType.TEAMLEVEL:
					{
						GetTeamLevelRankInfo();
						break;
					}
				case ShowType.FIGHTPOWERW:
					{
						GetFightPowerRankInfo();
						break;
					}
				case ShowType.GETSTAR:
					{
						GetStarRankInfo();
						break;
					}
				case ShowType.ARENA:
					{
						GetArenaRankInfo();
						break;
					}
				case ShowType.BREAKTHROUGH:
					{
						GetBreakThroughRankInfo();
						break;
					}
				case ShowType.HEROGATHER:
					{
						GetHeroRankInfo();
						break;
					}
				case ShowType.YEWAIKILL:
					{
						GetYeWaiKillsRankInfo();
						break;
					}
				case ShowType.UNION:
					{
						GetUnionRankInfo();
						break;
					}
				case ShowType.COUNTRYBATTLEKILL:
					{
						GetCountryBattleKillsRankInfo();
						break;
					}
				case ShowType.COUNTYBATTLECONKILL:
					{
						GetCountryBattleConKillsRankInfo();
						break;
					}
				case ShowType.UNIONLUCK:
					{
						GetUnionGambleRankInfo();
						break;
					}
                case ShowType.ZHENGBA:
                    {
                        GetZhengBaRankInfo();
                        break;
                    }
				default:
					break;
			}
			// Clears the flags of the other tabs so that returning to one fetches again. The
			// current tab keeps its flag, so another refresh with the same filter skips the
			// request.
			for (int i = 0; i < (int)ShowType.COUNT; ++i)
			{
				if (i != (int)m_type)
				{
					m_init_state[i] = false;
				}
			}

			// Runs after the fetch call, so it uses the m_type that was just refreshed.
			ResetScrollLeftOffset();
		}

		/// <summary>
		/// Static entry that requests a ranking for ALL countries before the page exists. On
		/// success, GetRankInfoCallBack opens the page on tab t with server requests off, so the
		/// page shows what this request loaded. The tab t travels through the request as its custom
		/// object.
		/// </summary>
		public static void CreatRankPage(ShowType t)
		{
			switch (t)
			{
				case ShowType.TEAMLEVEL:
					{
						RankManager.Instance.GetTeamLevelRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.FIGHTPOWERW:
					{
						RankManager.Instance.GetTeamRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.GETSTAR:
					{
						RankManager.Instance.GetEliteFubenRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.ARENA:
					{
						RankManager.Instance.GetArenaRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.BREAKTHROUGH:
					{
						RankManager.Instance.GetBreakThroughRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.HEROGATHER:
					{
						RankManager.Instance.GetHeroRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.YEWAIKILL:
					{
						RankManager.Instance.GetForeignerHeadsRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.UNION:
					{
						RankManager.Instance.GetUnionRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.COUNTRYBATTLEKILL:
					{
						RankManager.Instance.GetCountryBattleKillRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.COUNTYBATTLECONKILL:
					{
						RankManager.Instance.GetContinuousKillingRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.UNIONLUCK:
					{
						// Union luck takes an int filter instead of a CountryType. 0 is the value
						// GetUnionGambleRankInfo sends for every filter except Qi.
						RankManager.Instance.GetUnionLuckRankInfo(0, GetRankInfoCallBack, t);
						break;
					}
				case ShowType.ZHENGBA:
					{
						RankManager.Instance.GetZhengBaRankInfo(RankManager.CountryType.ALL, GetRankInfoCallBack, t);
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Creates the page top bar under widget with its title key and its two close callbacks,
		/// then anchors it to that parent. It then adds a currency TopBar with MONEY and RUBY
		/// entries under the page bar's m_topbarRoot.
		/// </summary>
		private void CreatTopBar()
		{
			GameObject pageTopBar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
			PageTopBar topBarScript = pageTopBar.GetComponent<PageTopBar>();
			topBarScript.Init("liaotian_txt_paihang", this, Close, ClosePagesRetainBottom, null);

			UITools.AddChild(pageTopBar, widget);
			topBarScript.SetAnchorByParent();

			GameObject topBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			List<TopBar.TopType> lt = new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
			topBar.GetComponent<TopBar>().Init(lt, 20, TopBar.ShowType.NORMAL);

			UITools.AddChildAutoDepth(topBar, topBarScript.m_topbarRoot);
		}

		/// <summary>
		/// Tab change callback given to m_tab. OnToggleValueChange also reuses it to refetch the
		/// current tab after a filter change. It always returns true.
		/// </summary>
		public bool OnTabChange(int index)
		{
			m_type = (ShowType)index;
			// The highlight is detached before RefreshShow rebuilds the grid cells it may be
			// attached to.
			ChangeSelectedSpParent();
			RefreshShow();

			ShowRefreshTimeTip();

			return true;
		}

		/// <summary>
		/// Hides the selection highlight and moves it back under the page's own transform.
		/// </summary>
		private void ChangeSelectedSpParent()
		{
			m_selectedSp.gameObject.SetActive(false);
			m_selectedSp.transform.parent = this.gameObject.transform;
		}

		/// <summary>
		/// Country filter toggles named "0", "1" and "2" map to ALL, Jin and Qi. Only the toggle
		/// turning on acts. When the filter actually changes, the old one is saved in
		/// m_oriCountryType, which fails the cache check, and the tab reruns through OnTabChange.
		/// Re-selecting the current filter, or a toggle turning off, does nothing.
		/// </summary>
		public void OnToggleValueChange(UIToggle obj)
		{
			bool needToServer = false;
			if (obj.value)
			{
				switch (obj.name)
				{
					case "0":
						{
							if (m_countryType != RankManager.CountryType.ALL)
							{
								m_oriCountryType = m_countryType;
								m_countryType = RankManager.CountryType.ALL;
								needToServer = true;
							}
							break;
						}
					case "1":
						{
							if (m_countryType != RankManager.CountryType.Jin)
							{
								m_oriCountryType = m_countryType;
								m_countryType = RankManager.CountryType.Jin;
								needToServer = true;
							}
							break;
						}
					case "2":
						{
							if (m_countryType != RankManager.CountryType.Qi)
							{
								m_oriCountryType = m_countryType;
								m_countryType = RankManager.CountryType.Qi;
								needToServer = true;
							}
							break;
						}
					default:
						break;
				}
			}

			if (needToServer)
			{
				OnTabChange((int)m_type);
			}
		}

		/// <summary>
		/// Click callback set on each player rank cell. It attaches the highlight to the clicked
		/// object at its local origin, turning the object off while reparenting and back on
		/// afterwards. A null object is ignored.
		/// </summary>
		public void OnShowSelectedSp(GameObject obj)
		{
			if (obj != null)
			{
				obj.SetActive(false);
				m_selectedSp.gameObject.SetActive(true);
				m_selectedSp.transform.parent = obj.transform;
				m_selectedSp.transform.localPosition = Vector3.zero;
				obj.SetActive(true);
			}
		}

		/// <summary>
		/// Fetch pattern shared by every Get*RankInfo method. The method returns early when the
		/// tab's flag is set and the filter is unchanged. Otherwise it either requests with
		/// m_countryType and InGetRankInfoCallBack, or, when isneedServer is false, fills the grid
		/// at once from RankManager's current data. isneedServer is then reset to true so only one
		/// fill reuses preloaded data. The flag is set before any reply arrives.
		/// </summary>
		public void GetTeamLevelRankInfo()
		{

			// Example: ARENA is shown with ALL, and the filter switches to Jin. m_oriCountryType
			// becomes ALL and m_countryType becomes Jin, so this check fails and a new request is
			// sent.
			if (m_init_state[(int)ShowType.TEAMLEVEL] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetTeamLevelRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.TEAMLEVEL] = true;
		}

		public void GetFightPowerRankInfo()
		{
			if (m_init_state[(int)ShowType.FIGHTPOWERW] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetTeamRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.FIGHTPOWERW] = true;
		}

		public void GetStarRankInfo()
		{
			if (m_init_state[(int)ShowType.GETSTAR] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetEliteFubenRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.GETSTAR] = true;
		}

		public void GetArenaRankInfo()
		{
			if (m_init_state[(int)ShowType.ARENA] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetArenaRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.ARENA] = true;
		}

		public void GetBreakThroughRankInfo()
		{
			if (m_init_state[(int)ShowType.BREAKTHROUGH] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetBreakThroughRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.BREAKTHROUGH] = true;
		}

		public void GetHeroRankInfo()
		{
			if (m_init_state[(int)ShowType.HEROGATHER] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetHeroRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.HEROGATHER] = true;
		}

		public void GetYeWaiKillsRankInfo()
		{
			if (m_init_state[(int)ShowType.YEWAIKILL] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetForeignerHeadsRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.YEWAIKILL] = true;
		}

		public void GetUnionRankInfo()
		{
			if (m_init_state[(int)ShowType.UNION] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetUnionRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;
			m_init_state[(int)ShowType.UNION] = true;
		}

		/// <summary>
		/// Same pattern as the other fetch methods, but the union luck request takes an int: 1 for
		/// Qi, and 0 for ALL or Jin.
		/// </summary>
		public void GetUnionGambleRankInfo()
		{
			if (m_init_state[(int)ShowType.UNIONLUCK] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				int type = 0;
				if (m_countryType == RankManager.CountryType.Qi)
				{
					type = 1;
				}
				RankManager.Instance.GetUnionLuckRankInfo(type, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;
			m_init_state[(int)ShowType.UNIONLUCK] = true;
		}

		public void GetCountryBattleKillsRankInfo()
		{
			if (m_init_state[(int)ShowType.COUNTRYBATTLEKILL] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetCountryBattleKillRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.COUNTRYBATTLEKILL] = true;
		}

		public void GetCountryBattleConKillsRankInfo()
		{
			if (m_init_state[(int)ShowType.COUNTYBATTLECONKILL] && m_oriCountryType == m_countryType)
			{
				return;
			}
			if (isneedServer)
			{
				RankManager.Instance.GetContinuousKillingRankInfo(m_countryType, InGetRankInfoCallBack, null);
			}
			else
			{
				RefreshShowType((int)m_type);
			}
			isneedServer = true;

			m_init_state[(int)ShowType.COUNTYBATTLECONKILL] = true;
		}

        public void GetZhengBaRankInfo()
        {
            if (m_init_state[(int)ShowType.ZHENGBA] && m_oriCountryType == m_countryType)
            {
                return;
            }
            if (isneedServer)
            {
                RankManager.Instance.GetZhengBaRankInfo(m_countryType, InGetRankInfoCallBack, null);
            }
            else
            {
                RefreshShowType((int)m_type);
            }
            isneedServer = true;

            m_init_state[(int)ShowType.ZHENGBA] = true;
        }

		/// <summary>
		/// Static callback used by CreatRankPage. On errorCode 0 it unboxes the tab from customObj
		/// and opens the page with options such as "type=3&amp;&amp;isneeedServer=0" for ARENA. Any
		/// other error code opens nothing.
		/// </summary>
		public static void GetRankInfoCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				ShowType t = (ShowType)(int)customObj;
				UIPageManager.Instance.OpenPage("Rank/UIRankPage", "type=" + (int)t + "&&" + "isneeedServer=" + 0, true);
			}
		}

		/// <summary>
		/// Callback for the page's own requests. On success it rebuilds the grid for the current
		/// m_type and ignores both objects. A failure leaves the grid as it was.
		/// </summary>
		public void InGetRankInfoCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				RefreshShowType((int)m_type);
			}
		}

		/// <summary>
		/// Rebuilds the rank grid from the RankManager data already loaded. UNION reads
		/// UnionRankInfo, and every other type reads RankInfo. Both paths build a first batch at
		/// once and hand the rest to a coroutine.
		/// </summary>
		private void RefreshShowType(int type)
		{
			// The grid is cleared first and any running loader is stopped, so cells from the
			// previous list are not appended to the new one.
			UITools.CleanParentChlid(m_rankCellGrid.gameObject);
			if (m_loadCoroutine != null)
			{
				StopCoroutine(m_loadCoroutine);
				m_loadCoroutine = null;
			}
			if (type != (int)ShowType.UNION)
			{
				// A MyRank of 0 or below is shown as the not-in-list text.
				if (RankManager.Instance.MyRank > 0)
				{
					m_myRank.text = RankManager.Instance.MyRank.ToString();
				}
				else
					m_myRank.text = LanguageManager.Instance.GetText("arena", "rankNotInList");
				List<PlayerRankInfo> rankInfos = RankManager.Instance.RankInfo;
				for (int i = 0; i < rankInfos.Count; i++)
				{
					if (i > MAX_INIT_NUM)
					{
						break;
					}
					LoadPlayerRankCell(type, i, rankInfos);
				}
				m_rankCellGrid.enabled = true;
				m_rankCellGrid.Reposition();
				// Example: with 10 entries, indices 0 to 5 are built above and the coroutine adds
				// 6 to 9, one per frame. With exactly 6 entries the coroutine starts, has nothing
				// to add, and only repositions.
				if (rankInfos.Count > MAX_INIT_NUM)
				{
					m_loadCoroutine =
									StartCoroutine(DelayLoadPlayerCell(type, MAX_INIT_NUM, rankInfos));

				}
				// For UNIONLUCK the main bottom line instead shows MyValue2 under the "mybest"
				// title, and the rank moves to the second line.
				if (m_type == ShowType.UNIONLUCK)
				{

					m_myRankTitle.text = LanguageManager.Instance.GetText("union", "mybest");
					m_myRank.text = RankManager.Instance.MyValue2.ToString();
					m_bottomTitle2.text = LanguageManager.Instance.GetText("rank", "myRank");
					if (RankManager.Instance.MyRank > 0)
					{
						m_bottomTitleValue2.text = RankManager.Instance.MyRank.ToString();
					}
					else
						m_bottomTitleValue2.text = LanguageManager.Instance.GetText("arena", "rankNotInList");

				}
			}
			else
			{
				if (RankManager.Instance.MyRank > 0)
				{
					m_myRank.text = RankManager.Instance.MyRank.ToString();
				}
				else
					m_myRank.text = LanguageManager.Instance.GetText("arena", "rankNotInList");
				// The union branch uses the same batching, with union rows built by
				// LoadUnionRankCell.
				List<UnionRankInfo> rankInfos = RankManager.Instance.UnionRankInfo;
				for (int i = 0; i < rankInfos.Count; i++)
				{
					if (i > MAX_INIT_NUM)
					{
						break;
					}
					LoadUnionRankCell(type, i, rankInfos);
				}

				m_rankCellGrid.enabled = true;
				m_rankCellGrid.Reposition();
				if (rankInfos.Count > MAX_INIT_NUM)
				{
					m_loadCoroutine =
						StartCoroutine(DelayLoadUnionCell(type, MAX_INIT_NUM, rankInfos));
				}
			}

			// Evaluated after the first batch, before the coroutine adds the remaining cells.
			IsEnableScrollView();
		}

		/// <summary>
		/// Creates one cell from its prefab, registers the highlight callback, fills the cell with
		/// the type-specific Init method and parents it under the grid. UNION has no case here
		/// because RefreshShowType routes it to LoadUnionRankCell.
		/// </summary>
		private void LoadPlayerRankCell(int type, int i, List<PlayerRankInfo> infos)
		{
			GameObject obj = UITools.CreatObj("UI/Pages/Rank/UIRankCell");
			if (obj == null)
			{
				return;
			}
			UIRankCell	cell = obj.GetComponent<UIRankCell>();
			cell.SetClickCallBack(OnShowSelectedSp);
			if (cell == null)
			{
				return;
			}
			switch (type)
			{
				case (int)ShowType.TEAMLEVEL:
					{
						cell.InitTeamLevelRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.FIGHTPOWERW:
					{
						cell.InitFightPowerRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.GETSTAR:
					{
						cell.InitStarRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.ARENA:
					{
						cell.InitArenaRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.BREAKTHROUGH:
					{
						cell.InitBreakThroughRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.HEROGATHER:
					{
						cell.InitHeroGatherRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.YEWAIKILL:
					{
						cell.InitYeWaiShaDiRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.COUNTRYBATTLEKILL:
					{
						cell.InitCountryBattleKillsRankInfo(infos[i], (int)m_countryType);
						break;
					}
				case (int)ShowType.COUNTYBATTLECONKILL:
					{
						cell.InitCountryBattleKillConRankInfo(infos[i]);
						break;
					}
				case (int)ShowType.UNIONLUCK:
					{
						cell.InitUnionLuckRankInfo(infos[i]);
						break;
					}
                case (int)ShowType.ZHENGBA:
                    {
                        cell.InitZhengBaRankInfo(infos[i]);
                        break;
                    }
			}
			obj.transform.localScale = Vector3.zero;
			UITools.AddChild(obj, m_rankCellGrid.gameObject);
		}
		/// <summary>
		/// Union version. It registers no click callback, so union rows never move the highlight.
		/// It passes the current country filter to the cell and adds the cell through the grid's
		/// AddChild at full scale.
		/// </summary>
		private void LoadUnionRankCell(int type, int i, List<UnionRankInfo> infos)
		{
			GameObject obj = UITools.CreatObj("UI/Pages/Rank/UIRankCell");
			if (obj == null)
			{
				return;
			}
			UIRankCell cell = obj.GetComponent<UIRankCell>();
			if (cell == null)
			{
				return;
			}
			cell.InitUnionRankInfo(infos[i], (int)m_countryType);
			m_rankCellGrid.AddChild(obj.transform);
			obj.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// Coroutine that builds the remaining player cells, starting at loadIndex + 1. With
		/// GROUP_LOAD_NUM at 1, index rises from 0 to 1 and returns to 0 after every cell, so each
		/// cell is followed by a reposition and a one-frame yield. One final reposition runs after
		/// the loop.
		/// </summary>
		private IEnumerator DelayLoadPlayerCell(int type, int loadIndex, List<PlayerRankInfo> infos)
		{
			int index = 0;
			for (int i = loadIndex + 1; i < infos.Count; i++)
			{
				LoadPlayerRankCell(type, i, infos);
				if (index < GROUP_LOAD_NUM)
				{
					index++;
				}
				if (index >= GROUP_LOAD_NUM)
				{
					index = 0;
					m_rankCellGrid.Reposition();
					yield return i;
				}
			}
			m_rankCellGrid.Reposition();
			yield return null;
		}

		/// <summary>
		/// Same batching as DelayLoadPlayerCell, but it builds union rows through
		/// LoadUnionRankCell.
		/// </summary>
		private IEnumerator DelayLoadUnionCell(int type, int loadIndex, List<UnionRankInfo> infos)
		{
			int index = 0;
			for (int i = loadIndex + 1; i < infos.Count; i++)
			{
				LoadUnionRankCell(type, i, infos);
				if (index < GROUP_LOAD_NUM)
				{
					index++;
				}
				if (index >= GROUP_LOAD_NUM)
				{
					index = 0;
					m_rankCellGrid.Reposition();
					yield return i;
				}
			}
			m_rankCellGrid.Reposition();
			yield return null;
		}

		/// <summary>
		/// Enables scrolling only when the rows overflow the panel. Example: with a view height of
		/// 400 and a cellHeight of 80, five children give 400, which is not less than 400, so
		/// scrolling is off; six children give 480, so it is on. Without a UIPanel the setting is
		/// left unchanged.
		/// </summary>
		public void IsEnableScrollView()
		{
			UIPanel panel = m_scroll.GetComponent<UIPanel>();
			if (panel != null)
			{
				bool enableShow = panel.GetViewSize().y < m_rankCellGrid.transform.childCount * m_rankCellGrid.cellHeight;
				m_scroll.enabled = enableShow;
			}
		}

		/// <summary>
		/// When the player info page covering this page is removed, the highlight is hidden and
		/// moved back under the page.
		/// </summary>
		public override void OnCoverPageRemove(UIPage coverPage)
		{
			base.OnCoverPageRemove(coverPage);
			if (coverPage.Name == "PlayerInfo/UIPlayerInfoPage")
			{
				ChangeSelectedSpParent();
			}
		}
	}

}
