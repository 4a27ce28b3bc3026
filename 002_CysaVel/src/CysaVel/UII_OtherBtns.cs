/*
 * Lays out and drives a panel of two button rows that slides into view and opens feature pages.
 * Init places every row entry, parks the panel at y=200, binds each red-tip badge to its kind, and
 * hides one button in each of two language builds. Move then tweens the panel between y=200 and
 * y=3. Most click handlers first ask ModuleManager whether the feature is unlocked and do nothing
 * otherwise. The union, friends, country and mail handlers request data from a manager and open
 * their page from a callback, only when errorCode is 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.UI;


namespace CysaVel
{
	public class UII_OtherBtns : MonoBehaviour
	{
		/// <summary>
		/// Button objects for the upper row (y=36) and lower row (y=-40). Entry i is placed by the
		/// fraction (i+1)/8 of the usable width, and null entries are skipped.
		/// </summary>
		public List<GameObject> m_row1;
		public List<GameObject> m_row2;

		public UIRedTip m_arrayTip;
		public UIRedTip m_heroTip;
		public UIRedTip m_skillTip;
		public UIRedTip m_rideTip;
		public UIRedTip m_mailTip;
		public UIRedTip m_friendsTip;
		public UIRedTip m_countryTip;
		public UIRedTip m_unionTip;

		public UISprite m_bg;
		/// <summary>
		/// Last direction passed to Move; it is set as soon as the tween starts, not when it ends.
		/// </summary>
		public bool m_isDown;

		public void Init()
		{
			float aimWidth = 855;
			m_bg.width = (int)aimWidth;

			// Entries with an index above page (3) are shifted right by left - offset = 88. With
			// width 855 - 120 = 735, index 0 lands at (1/8 - 0.5)*735 = -275.6, index 3 at 0, and
			// index 4 at 91.9 + 88 = 179.9.
			int left = 120;
			int offset = 32;
			int width = m_bg.width - left;
			int page = 3;
			for (int i = 0; i < m_row1.Count; i++)
			{
				GameObject obj = m_row1[i];
				if (obj == null)
				{
					continue;
				}
				if (i > page)
				{
					obj.transform.localPosition = new Vector3((((i + 1) / 8.0f - 0.5f) * width) + left - offset, 36, 0);
				}
				else
				{
					obj.transform.localPosition = new Vector3(((i + 1) / 8.0f - 0.5f) * width, 36, 0);
				}
			}
			for (int i = 0; i < m_row2.Count; i++)
			{
				GameObject obj = m_row2[i];
				if (obj == null)
				{
					continue;
				}
				if (i > page)
				{
					obj.transform.localPosition = new Vector3((((i + 1) / 8.0f - 0.5f) * width) + left - offset, -40, 0);
				}
				else
				{
					obj.transform.localPosition = new Vector3(((i + 1) / 8.0f - 0.5f) * width, -40, 0);
				}
			}
			// Matches the start point of Move's tween, so the panel begins in its raised position
			// until Move(true) is called.
			transform.localPosition = new Vector3(0, 200, 0);

			m_arrayTip.Init(TipRedShowType.Zhandui);
			m_heroTip.Init(TipRedShowType.HeroAll);
			m_rideTip.Init(TipRedShowType.Ride);
			m_skillTip.Init(TipRedShowType.AllHeroSkill);
			m_mailTip.Init(TipRedShowType.Mail);
			m_friendsTip.Init(TipRedShowType.Friends);
			m_countryTip.Init(TipRedShowType.Country);
			m_unionTip.Init(TipRedShowType.Union);

			// These checks hide fixed indices, so m_row1 must hold at least five entries and
			// m_row2 at least three.
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
			{
				m_row1[4].gameObject.SetActive(false);
			}
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
			{
				m_row2[2].gameObject.SetActive(false);
			}
		}

		public void Move(bool isDown, bool immediate = false)
		{
			Vector3 start = new Vector3(0, 200, 0);
			Vector3 end = new Vector3(0, 3, 0);
			// The tween component is reused across calls and added only the first time.
			TweenPosition tPos = this.gameObject.GetComponent<TweenPosition>();
			if (null == tPos)
			{
				tPos = this.gameObject.AddComponent<TweenPosition>();
			}
			
			tPos.duration = 0.3f;
			if (immediate)
			{
				tPos.duration = 0f;
			}
			tPos.style = UITweener.Style.Once;
			tPos.from = start;
			tPos.to = end;
			// Forward plays from start to end (y 200 to 3); reverse plays back from end to start.
			// When immediate is set, the duration is 0.
			if (isDown)
			{
				tPos.PlayForward();
			}
			else
			{
				tPos.PlayReverse();
			}
			m_isDown = isDown;
		}

		public void OnYingxiongClick()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO))
			{
				UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2");
			}
		}

		public void OnTishenClick()
		{
			// Both modules must be unlocked. The skill point request is made with no callbacks
			// before the skill page opens.
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POWER_UP) && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
			{
				SkillPointManager.Instance.CurBuySkillPoint(null, null);
				UIPageManager.Instance.OpenPage("Skill/SkillPage", string.Empty);
			}
		}

		public void OnGongHui()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GROUP))
			{
				UnionManager.Instance.GetUnionInfo(GetInfoCallBack);
			}
		}

		/// <summary>
		/// Callback for GetUnionInfo. On errorCode 0 it clears the union red tip, then opens
		/// UIUnionPage when unionId is 0 and UIUnionMainPage otherwise. It calls FirstOpen on the
		/// main page when isFirstOpenUnionPage is set. A nonzero errorCode opens nothing.
		/// </summary>
		private void GetInfoCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				TipRedManager.Instance.SetUnionTipRedState(TipRedState.Hide);
				UnionBaseInfoList info = extraObj as UnionBaseInfoList;
				if (info.unionId == 0)
				{
					UIPageManager.Instance.OpenPage("Union/UIUnionPage", string.Empty);
				}
				else
				{
					UIUnionMainPage page = UIPageManager.Instance.OpenPage("Union/UIUnionMainPage", string.Empty) as UIUnionMainPage;
					if (info.isFirstOpenUnionPage)
					{
						page.FirstOpen();
					}
				}
			}
		}

		public void OnZhandui()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WAR_TEAM) && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GRADE))
			{
				TitlePage.CreatTitlePage();
			}		
		}

		public void OnRenwu()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TASK))
			{
				UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty);
			}
		}

		public void OnRide()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RIDE))
			{
				UIPageManager.Instance.OpenPage("Ride/UIRidePage", string.Empty);
			}
		}

		public void OnFriends()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TALK))
			{
				FriendsManager.Instance().FirstOpenPage(OpenFriendsPage);
			}
		}

		/// <summary>
		/// Callback for FirstOpenPage. On errorCode 0 it opens the friends page with openType=1 and
		/// hands it the fetched list, tagged as a Common source.
		/// </summary>
		public void OpenFriendsPage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				FriendsManager.FriendsListInfo info = extraObj as FriendsManager.FriendsListInfo;
				var page = UIPageManager.Instance.OpenPage("Friends/UIFriendsPage", "openType=1") as UIFriendsPage;
				page.OutOpen(info, UIFriendsPage.OutOpenSource.Common);
			}
		}

		public void OnAnnounce()
		{
			AnnouncePage.OpenNotice(0);
		}

		public void OnRank()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RANK))
			{
				UIRankPage.CreatRankPage(UIRankPage.ShowType.TEAMLEVEL);
			}
		}

		/// <summary>
		/// _HG builds enter the platform SDK and also show its float button. _YN builds only enter
		/// it, and every other build opens KeFuPage.
		/// </summary>
		public void OnKeFu()
		{
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
			{
				PlatformSDK.Instance.EnterPlatform();
				PlatformSDK.Instance.ShowFloatButton();
			}		
			else if (Main.GetCurLangueTypeIsSame (Main.VersionLangueType._YN)) {
				PlatformSDK.Instance.EnterPlatform();
			}
			else
			{
				KeFuPage.OpenPage();			
			}
		}

		/// <summary>
		/// Static entry for callers without an instance; it applies the same unlock check as
		/// OnGuojia.
		/// </summary>
		public static void OpenCountryPageFromOutside()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.COUNTRY))
			{
				OpenCountryPage();
			}
		}

		public void OnGuojia()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.COUNTRY))
			{
				OpenCountryPage();
			}
		}

		static void OpenCountryPage()
		{
			CountryManager.Instance.GetCountryInfo(OpenCountryCallBack);
		}

		/// <summary>
		/// This is a direct cast, so a null extraObj passes it and is caught by the null check.
		/// StateType None opens country selection, and any other state opens the country battle
		/// main page.
		/// </summary>
		static void OpenCountryCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				CountryInfo info = (CountryInfo)extraObj;
				if (info != null)
				{
					if (info.StateType == CountryStateType.None)
					{
						UIPageManager.Instance.OpenPage("CountryBattle/UIChoiceCountry", string.Empty);
					}
					else
					{
						UICountryBattleMain.OpenCountryMainPage();
					}
				}
			}
		}
        public void Setting()
        {
            UIPageManager.Instance.OpenPage("SetUp/UISetupPage", string.Empty);
        }

        public void QianDao()
        {
        }

        public void OnXinxi()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAYER_INFO))
            {
                UIPageManager.Instance.OpenPage("PlayerInfo/UISelfInfoPage", string.Empty);
            }
        }
		public void OnMail()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MAIL))
			{
				GetEmailList();
			}
		}

        /// <summary>
        /// Requests the mail list. GetEmailInfo opens the page only after EmailPageOpen reports
        /// errorCode 0.
        /// </summary>
        public void GetEmailList()
        {
            EmailManager.Instance().EmailPageOpen(GetEmailInfo);
        }

        /// <summary>
        /// On errorCode 0 it opens the mail page and fills it with m_emailListInfo from the fetched
        /// data.
        /// </summary>
        public void GetEmailInfo(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                EmailManager.EmailListInfo info = extraObj as EmailManager.EmailListInfo;
                UIEmailPage page = UIPageManager.Instance.OpenPage("Email/UIEmailPage", string.Empty) as UIEmailPage;
                page.InitEmailInfo(info.m_emailListInfo);
            }
        }

        public void OnBag()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.BAG))
            {
                UIPageManager.Instance.OpenPage("Bag/UIBagMainPageLoop", string.Empty);
            }
        }      

    }
}
