/*
 * Acts as the hub of the union screen: each button asks UnionManager for data and passes a
 * callback that opens the matching subpage once the request succeeds. The callbacks share the
 * LogicDelegate shape (errorCode, extraObj, customObj). Each one casts extraObj to the type its
 * request returns and does nothing on a nonzero error code. Opening the page builds a currency top
 * bar and refreshes the guild shop state, and FirstOpen shows the notice straight away. The guild
 * shop and rank buttons open their pages directly, but only after a module unlock check.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
	public class UIUnionMainPage : UIPage
	{

		/// <summary>
		/// Runs on every open, so the top bar is rebuilt each time; UpdateGuildShopState receives
		/// the argument 1 as given.
		/// </summary>
		protected override void DoOpen()
		{
			this.InitTopTab();
			this.UpdateGuildShopSatate();
		}

		/// <summary>
		/// Uses the same server request as the notice button, so the notice box appears only if
		/// that request returns error code 0.
		/// </summary>
		public void FirstOpen()
		{
			this.OnClickNotice();
		}

		private void InitTopTab()
		{
			// The bar is created from a prefab, given three currency slots (money, ruby, union
			// coin) and parented under m_TopBar through AddChildAutoDepth.
			GameObject topBarGo = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			List<TopBar.TopType> topTypes = new List<TopBar.TopType>
			{
				TopBar.TopType.MONEY,
				TopBar.TopType.RUBY,
				TopBar.TopType.UnionCoin
			};
			topBarGo.GetComponent<TopBar>().Init(topTypes, 20f, TopBar.ShowType.NORMAL);
			UITools.AddChildAutoDepth(topBarGo, this.m_TopBar);
		}

		private void UpdateGuildShopSatate()
		{
			ShopManager.Instance.UpdateGuildShopState(1);
		}

		public void OpenJuYiTingBtnClick()
		{
			UnionManager.Instance.OpenUnionInfoPage(new LogicDelegate(this.OpenUnionInfoPage), null);
		}

		private void OpenUnionInfoPage(int errorCode, object extraObj, object customObj)
		{
			// A nonzero error code leaves the current page as it is, with no message shown from
			// here.
			if (errorCode == 0)
			{
				UnionBaseInfoList info = extraObj as UnionBaseInfoList;
				UIUnionInfoPage uiunionInfoPage = UIPageManager.Instance.OpenPage("Union/UIUnionInfoPage", string.Empty, true) as UIUnionInfoPage;
				if (uiunionInfoPage != null)
				{
					// The same info object feeds both the base info section and the right-hand
					// list of the info page.
					uiunionInfoPage.InitbaseInfo(info);
					uiunionInfoPage.showSearchRightList(info);
				}
			}
		}

		public void OnClickCangJingGe()
		{
			UnionManager.Instance.OpenCangJingGe(new LogicDelegate(this.ShowCangJingGe), null);
		}

		public void OnClickNvdi()
		{
			UIUnionGamblePage.OpenUnionGamblePage();
		}

		public void ShowCangJingGe(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				UnionManager.CangJingGeInfoList info = extraObj as UnionManager.CangJingGeInfoList;
				UIUnionCangJingGePage uiunionCangJingGePage = UIPageManager.Instance.OpenPage("Union/UICangJingGePage", string.Empty, true) as UIUnionCangJingGePage;
				uiunionCangJingGePage.Init(info);
			}
		}

		public void OnClickNotice()
		{
			UnionManager.Instance.GetUnionNotice(new LogicDelegate(this.ShowNotice), null);
		}

		public void ShowNotice(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				UnionManager.NoticeInfo info = extraObj as UnionManager.NoticeInfo;
				UIUnionNoticePage uiunionNoticePage = UIPageManager.Instance.OpenPage("Union/UnionNoticeBox", string.Empty, true) as UIUnionNoticePage;
				uiunionNoticePage.Init(info);
			}
		}

		public void OnClickWelfare()
		{
			UnionManager.Instance.GetBangZhuRewardList(new LogicDelegate(this.ShowRewards), null);
		}

		public void ShowRewards(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				UnionManager.RewardsInfo info = extraObj as UnionManager.RewardsInfo;
				UIUnionWelfareBox uiunionWelfareBox = UIPageManager.Instance.OpenPage("Union/UnionWelfareBox", string.Empty, true) as UIUnionWelfareBox;
				uiunionWelfareBox.Init(info);
			}
		}

		public void OnClickGuildShop()
		{
			// The shop opens only after the unlock check passes; the query string becomes
			// "type=5".
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GUILD_SHOP))
			{
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 0x5, true);
			}
		}

		public void OnclickRankBtn()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RANK))
			{
				// The rank page opens only after the unlock check and receives 7 as given.
				UIPageNeedOpenManager.OpenRankPage(7);
			}
		}

		public void OnClickActivity()
		{
			UnionManager.Instance.OpenActivity(new LogicDelegate(this.OpenActivity), null);
		}

		public void OpenActivity(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				List<UnionManager.UnionActivityInfo> info = extraObj as List<UnionManager.UnionActivityInfo>;
				UIUnionActivityPage uiunionActivityPage = UIPageManager.Instance.OpenPage("Union/UIUnionActivityPage", string.Empty, true) as UIUnionActivityPage;
				uiunionActivityPage.Init(info);
			}
		}

		public UIWidget m_TopBar;
	}
}
