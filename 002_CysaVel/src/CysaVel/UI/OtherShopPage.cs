/*
 * Shows the item list and refresh controls for one non-equipment shop type inside the shop page.
 * Init stores the type, asks ShopManager for the shop's data and sets up the economy panel. The
 * reply keeps the ShopData, sets the refresh controls and builds the item grid in batches on a
 * coroutine. The refresh button goes through a confirmation box and a Ruby check before asking
 * ShopManager to refresh, and that reply rebuilds the grid and economy panel the same way. Update
 * keeps the countdown label current from the shared shopData while its cooldown runs.
 */
namespace CysaVel.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using CysaVel;

	/// <summary>
	/// shop page.
	/// </summary>
	public class OtherShopPage : MonoBehaviour
	{
		public UILabel m_shopRefreshNeedRubyNum;

		public UILabel m_shopRefreshCdTime;

		public GameObject m_shopRefreshInfoObj;

		public GameObject m_shopRefreshBtn;

		public GameObject m_shopRefreshMoneyInfo;

		public ShopEconomyInfo m_shopEconomyInfo;

		public GameObject m_shopItemPref;

		public UIGrid m_shopItemGrid;

		public UIScrollView m_shopItemScl;

		public UILabel m_refreshBtnLab;

		public UILabel m_curRefreshLab;

		public UIWidget m_nvdiObj;

		public DictShopTypeEnum m_curShopType;

		private ShopData shopData;

		private Dictionary<Int32, ShopItemPref> m_shopItemDict = new Dictionary<Int32, ShopItemPref>();

		private List<ShopItemData> m_shopItemDataList = new List<ShopItemData>();

		/// <summary>
		/// Number of item objects built per frame by RcSetShopItemGrid. With 20 items and 8 per
		/// batch, the grid fills over three frames (8, 8, 4).
		/// </summary>
		private Int32 m_onceLoadNum = 8;

		/// <summary>
		/// Count of items built so far. It is the start of the next batch and is reset to 0
		/// whenever a new list is shown.
		/// </summary>
		private Int32 m_curIndex = 0;

		/// <summary>
		/// Handle of the running batch coroutine, kept so that a new list or a finished build can
		/// stop it; null when none runs.
		/// </summary>
		private Coroutine m_cot;

		public void Init(DictShopTypeEnum shopType)
		{
			m_curShopType = shopType;
			m_shopRefreshInfoObj.SetActive(false);
			m_refreshBtnLab.text = LanguageManager.Instance.GetText("shop1", "refreshBtn");
			m_curRefreshLab.text = LanguageManager.Instance.GetText("shop1", "curRefresh");
			this.GetShopItemList(shopType);
			m_shopEconomyInfo.Init(shopType);

			// On narrower screens the item scroll panel and the side widget are re-anchored so the
			// grid fits; other sizes keep the prefab anchors.
			UIScreen uiScreen = UIScreen.FindObjectOfType<UIScreen>();
			if (uiScreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				m_shopItemScl.GetComponent<UIPanel>().leftAnchor.absolute = UITools.GetShopPanelOffsetX();
				m_shopItemScl.GetComponent<UIPanel>().rightAnchor.absolute = -20;
				m_nvdiObj.rightAnchor.absolute = 350;
			}
		}

		private void GetShopItemList(DictShopTypeEnum shopType)
		{
			ShopManager.Instance.GetShopInfo(shopType, this.GetShopItemCallBack);
		}

		private void GetShopItemCallBack(Int32 errorCode, object extraObj, object customObj)
		{
			// Old item objects are removed before the error check, so a failed reply leaves the
			// grid empty.
			UITools.CleanParentChlid(m_shopItemGrid.gameObject);
			if(errorCode == 0)
			{
				this.shopData = new ShopData();
				this.shopData = extraObj as ShopData;
				this.SetRefreshShopNeedInfo(this.shopData);
				this.SetShopItemGrid(this.shopData.shopItemDataList);
				// Marks the parent shop page as loaded; the batch coroutine sets the same flag
				// again when the last item is built.
				UIShopPage shopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
				if (shopPage != null)
				{
					shopPage.PageIsDone = true;
				}
			}
		}

        private void SetShopItemGrid(List<ShopItemData> shopItemDataList)
        {
			m_curIndex = 0;
			// Stopping any earlier coroutine first keeps two builds from adding items from
			// different lists to the same grid.
			ClearRunCoroutine();
            m_shopItemDataList = shopItemDataList;
            m_shopItemDict.Clear();
            UITools.CleanParentChlid(m_shopItemGrid.gameObject);
            m_cot = RunCoroutine.Run(this.RcSetShopItemGrid());
        }

		private IEnumerator RcSetShopItemGrid()
		{
			while (true)
			{
				// upIndex is capped at the list count. For example, with 20 items and m_curIndex
				// 16 it is 20, not 24. An empty list builds nothing and ends on the first pass.
				int tempIndex = m_curIndex;
				int upIndex = (tempIndex + m_onceLoadNum) <= m_shopItemDataList.Count ? (tempIndex + m_onceLoadNum) : m_shopItemDataList.Count;
				for (int i = tempIndex; i < upIndex; i++)
				{
					++m_curIndex;
					CreateShopItemObj(i.ToString());
				}
				m_shopItemGrid.Reposition();
				m_shopItemScl.ResetPosition();

				// Once every item is built, the coroutine stops itself through ClearRunCoroutine;
				// otherwise it waits for the end of the frame and builds the next batch.
				if (m_shopItemDataList.Count <= m_curIndex)
				{
					UIShopPage shopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
					if (shopPage != null)
					{
						shopPage.PageIsDone = true;
					}
					this.ClearRunCoroutine();
				}
				yield return new WaitForEndOfFrame();
			}
		}

		private void ClearRunCoroutine()
		{
			if (m_cot != null)
			{
				RunCoroutine.Stop(m_cot);
				m_cot = null;
			}
		}

        private void CreateShopItemObj(String parameter)
        {
            // parameter is the item's list index as text. It selects the data and also becomes the
            // object name that the custom sort reads back.
            ShopItemData shopItemData = m_shopItemDataList[Int32.Parse(parameter)];

            GameObject shopItemObj = UnityEngine.Object.Instantiate(m_shopItemPref) as GameObject;

			shopItemObj.transform.parent = m_shopItemGrid.transform;
            shopItemObj.SetActive(true);
            shopItemObj.transform.localScale = Vector3.one;
			shopItemObj.transform.localPosition = Vector3.zero;
			shopItemObj.transform.localEulerAngles = Vector3.zero;

            shopItemObj.name = parameter;
            ShopItemPref shopItemPref = shopItemObj.GetComponent<ShopItemPref>();
            shopItemPref.Init(shopItemData, m_curShopType);
            // Only the first object for a given shopItemId is kept in the dictionary; later
            // duplicates are still shown but not recorded.
            if (!m_shopItemDict.ContainsKey(shopItemData.shopItemId))
            {
                m_shopItemDict.Add(shopItemData.shopItemId, shopItemPref);
            }
			m_shopItemGrid.sorting = UIGrid.Sorting.Custom;

			// Names are compared as numbers so list order is kept: as text "10" would sort before
			// "2", but as integers it sorts after.
			m_shopItemGrid.onCustomSort = (Comparison<Transform>) ((t1, t2) => {
				Int32 firstIndex = Int32.Parse(t1.name);
				Int32 secondIndex = Int32.Parse(t2.name);
				if (firstIndex > secondIndex)
				{
					return 1;
				}
				if (firstIndex < secondIndex)
				{
					return -1;
				}
				return 0;
			});
			m_shopItemGrid.Reposition();
			m_shopItemScl.ResetPosition();
        }

		private void SetRefreshShopNeedInfo(ShopData shopData)
		{
			// The mystery shop hides the whole refresh area. The VIP shop shows it without the
			// button and cost. Every other type shows the cost taken from refreshCost.
			if (m_curShopType == DictShopTypeEnum.MysteryShop)
			{
				m_shopRefreshInfoObj.SetActive(false);
			}
			else
			{
				m_shopRefreshInfoObj.SetActive(true);
				if (m_curShopType == DictShopTypeEnum.VipShop)
				{
					m_shopRefreshMoneyInfo.SetActive(false);
					m_shopRefreshBtn.SetActive(false);
				}
				else
				{
					m_shopRefreshMoneyInfo.SetActive(true);
					m_shopRefreshBtn.SetActive(true);
					m_shopRefreshNeedRubyNum.text = shopData.refreshCost.ToString();
				}
			}
		}

		private void Refresh(ShopData shopData)
		{
			this.SetRefreshShopNeedInfo(shopData);
			this.SetShopItemGrid(shopData.shopItemDataList);
			m_shopEconomyInfo.Refresh();
		}

		private void Update()
		{
			// shopData is null until the first successful reply, so no countdown is drawn before
			// then; once the cooldown ends, the label keeps its last text.
			if (shopData != null)
			{
				if(shopData.IsCdEnd() == false)
				{
					UpdateCdTime();
				}
			}
		}

		private void UpdateCdTime()
		{
			m_shopRefreshCdTime.text = shopData.GetCdTimeDesc();
		}

		public void OnClickRefreshBtn()
		{
			String title = LanguageManager.Instance.GetText("shop1", "refreshShop");
			String content = LanguageManager.Instance.GetText("shop1", "refreshState");
			String economyNum = shopData.refreshCost.ToString();
			String desc = LanguageManager.Instance.GetText("shop1", "isRefresh");
			BoxManager.intance.CreatNeedEcomTwoBtnBox(
				content, 
				ShowEconomyEnum.Ruby, 
				economyNum, 
				desc, 
				new BoxManager.BoxDel(this.RefreshCallBack), 
				title);
		}

		private void RefreshCallBack(Boolean isYes)
		{
			if(isYes)
			{
				// A refresh request is sent only after the player confirms and the Ruby check
				// against refreshCost passes; otherwise nothing happens here.
				if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, shopData.refreshCost))
				{
					ShopManager.Instance.RefreshShopInfo(m_curShopType, this.RefreshShopCallBack);
				}
			}
		}

		private void RefreshShopCallBack(Int32 errorCode, object extraObj, object customObj)
		{
			if(errorCode == 0)
			{
				// The new data replaces shopData, so Update and the next confirmation box use the
				// new cooldown and cost.
				this.shopData = extraObj as ShopData;
				this.Refresh(this.shopData);
			}
		}
	}
}
