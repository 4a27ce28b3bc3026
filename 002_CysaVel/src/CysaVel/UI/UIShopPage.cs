/*
 * Hosts the shop screen: a row of tab buttons, one per shop type the player may see, and either
 * the equipment shop panel or the shared OtherShopPage for the selected type. DoOpen builds the
 * visible type list and picks a start type from the "type" option when that type is in the list.
 * It then creates the tabs, selects one and schedules the sold-item check half a second later. Tab
 * clicks route through OnShopTypeBtn to SetShopByType, which switches panels. PageIsDone is
 * cleared when a shop starts loading and set again by the child pages once their data is shown.
 */
namespace CysaVel.UI
{
	using System;
	using UnityEngine;
	using CysaVel;
	using System.Collections.Generic;

	/// <summary>
	/// shop page.
	/// </summary>
	public class UIShopPage : UIPage
	{
		public GameObject m_shopTypeBtnPref;

		public UIGrid m_shopTypeBtnGrid;

		public UIScrollView m_shopTypeScl;

		public UIWidget m_bgObjNvdi;

		public UIWidget m_widgetTopBar;

		private List<DictShopTypeEnum> m_canShowShopType = new List<DictShopTypeEnum>();

		private List<ShopBtn> m_shopBtns = new List<ShopBtn>();

		/// <summary>
		/// Starts as EquipShop. DoOpen selects its tab with isCheckSame false, so the equipment
		/// shop is still built on first open.
		/// </summary>
		private DictShopTypeEnum m_curShopType = DictShopTypeEnum.EquipShop;

		public EquipShopMoneyInfo m_equipShopMoneyObj;

		public EquipShopPage m_equipShopObj;

		public OtherShopPage m_otherShopObj;

		public GameObject m_shopRefreshInfoObj;

		public DictShopTypeEnum curShopType
		{ 
			get
			{
				return m_curShopType;
			} 
			set
			{
				m_curShopType = value;
			}
		}

        public override void DoClose()
        {
            base.DoClose();
			AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
			// Removes the callback registered in DoOpen, so a closed page is not reopened when the
			// mystery shop closes.
			ShopManager.Instance.UnRegistMysteryShopCloseCallback(this.DoOpen);
        }

        protected override void DoOpen()
        {
            base.DoOpen();
			PageIsDone = false;
			// While this page is open, closing the mystery shop runs DoOpen again, rebuilding the
			// type list and tabs.
			ShopManager.Instance.RegistMysteryShopCloseCallback(this.DoOpen);
			m_shopRefreshInfoObj.SetActive(false);
			this.SetTopBar();
			this.InitShowShopType();
			DictShopTypeEnum shopType = DictShopTypeEnum.EquipShop;
			if(m_options.ContainsKey("type"))
			{
				// A requested type is used only if it is in the visible list; otherwise the
				// equipment shop is the default, and InitTabBtns falls back further if that tab is
				// missing.
				DictShopTypeEnum customShopType = (DictShopTypeEnum)CysaVel.Convert.ToInt(m_options["type"]);
				if(m_canShowShopType.Contains(customShopType))
				{
					shopType = customShopType;
				}
			}

			AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Turnplate);
			this.InitTabBtns(shopType);

            // Invoke calls the method by name, so renaming OpenSoldItemPage breaks this call
            // without a compile error.
            Invoke("OpenSoldItemPage", 0.5f);

			UIScreen uiScreen = UIScreen.FindObjectOfType<UIScreen>();
			if (uiScreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				m_bgObjNvdi.GetComponent<UIWidget>().rightAnchor.absolute = 285;
			}
        }

        private void OpenSoldItemPage()
        {
            // Requests the sold-item box once for each auto-sell goods the player holds at least
            // one of.
            List<DictGoods.Model> goodsList = Goods.GetGoodsListByType(DictGoodsTypeEnum.AutoSell);
            for (int i = 0; i < goodsList.Count; i++)
            {
                if (GoodsManager.Instance.GetGoodsNum(goodsList[i].goodsId) > 0)
                {
                    UIPageManager.Instance.OpenPage("Shop/UISoldItemBox", String.Empty, true);
                }
            }
        }

		private void SetTopBar()
		{
            List<TopBar.TopType> topDataList = new List<TopBar.TopType>()
			{
                TopBar.TopType.MONEY, 
                TopBar.TopType.RUBY
			};

			UICommon.CreatTopBar(topDataList, m_widgetTopBar.GetComponent<UIWidget>(), 20,TopBar.ShowType.SHOP);
		}

		private void InitShowShopType()
		{
			// The order of these checks is the tab order. VipShop is never added here.
			m_canShowShopType.Clear();
			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.EquipShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.EquipShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.MysteryShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.MysteryShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.GroceriesShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.GroceriesShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.GloryShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.GloryShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.BreakThroughShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.BreakThroughShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.GuildShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.GuildShop);
			}

			if(ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.CountryShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.CountryShop);
			}

			if (ShopManager.Instance.IsShopCanShowBtn(DictShopTypeEnum.CrossRaceShop) == true)
			{
				m_canShowShopType.Add(DictShopTypeEnum.CrossRaceShop);
			}
		}

		private void InitTabBtns(DictShopTypeEnum defaultShopType)
		{
			// With no visible shop type, the old tabs are kept and no shop is selected.
			if(m_canShowShopType.Count >= 1)
			{
				//clear tab btns
				for(int i = 0; i < m_shopBtns.Count; i++)
				{
					GameObject shopBtn = m_shopBtns[i].gameObject;
					m_shopBtns[i] = null;
					Destroy(shopBtn);
				}
				m_shopBtns.Clear();

				//creat tab btns
                GameObject defaultShopBtn = null;
				foreach(DictShopTypeEnum typeTemp in m_canShowShopType)
				{
					GameObject shopBtn = UnityEngine.Object.Instantiate(m_shopTypeBtnPref) as GameObject;
					shopBtn.transform.parent = m_shopTypeBtnGrid.transform;
					shopBtn.SetActive(true);
					shopBtn.transform.localScale = Vector3.one;
					shopBtn.transform.localPosition = Vector3.zero;
					shopBtn.transform.localEulerAngles = Vector3.zero;

					// The button name holds the enum value as an integer string. OnShopTypeBtn
					// parses it back, so names must stay numeric.
					shopBtn.name = ((Int32)typeTemp).ToString();
					ShopBtn shopBtnPro = shopBtn.GetComponent<ShopBtn>();
					shopBtnPro.Init(typeTemp);
                    if (typeTemp == defaultShopType)
                    {
                        defaultShopBtn = shopBtn;
                    }
					m_shopBtns.Add(shopBtnPro);
				}

                if (defaultShopBtn != null)
                {
                    this.OnShopTypeBtn(defaultShopBtn, false);
                }
                else
                {
					// If the default type has no tab, the first tab is selected and a warning is
					// logged.
					this.OnShopTypeBtn(m_shopBtns[0].gameObject, false);
                    LogFact.Inst().LogWarning("Error! InitTabBtns() Not Find DefaultShopType:" + defaultShopType);
                }
                
				m_shopTypeBtnGrid.repositionNow = true;
				m_shopTypeScl.ResetPosition();
			}
		}

		public void OnShopTypeBtn(GameObject obj, Boolean isCheckSame = true)
		{
		    SetShopByType((DictShopTypeEnum)int.Parse(obj.name), isCheckSame);		    
		}

		private void SetShopByType(DictShopTypeEnum shopType, Boolean isCheckSame)
		{
            // Clicking the tab already shown is ignored unless isCheckSame is false.
            if (isCheckSame && curShopType == shopType)
            {
                return;
            }

            PageIsDone = false;
            curShopType = shopType;

            //change btn show
            foreach (var btnTemp in m_shopBtns)
            {
                if (btnTemp.shopTypeEnum == curShopType)
                {
                    btnTemp.Active(true);
                }
				else 
				{
					btnTemp.Active(false);
				}
            }

            // All panels are hidden first, and only the one for the type is shown. A type not
            // listed below, such as VipShop, leaves all panels hidden.
            m_equipShopObj.gameObject.SetActive(false);
            m_otherShopObj.gameObject.SetActive(false);

            m_equipShopMoneyObj.gameObject.SetActive(false);
            switch (curShopType) 
            { 
                case DictShopTypeEnum.EquipShop:
                    m_equipShopObj.gameObject.SetActive(true);
                    m_equipShopMoneyObj.gameObject.SetActive(true);
                    m_equipShopMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.EQUIP_FRAGMENT, "[d0bea1]" + GoodsManager.Instance.GetGoodsNum(7001) + "[-]");

                    m_equipShopObj.Init();
                        break;
                case DictShopTypeEnum.GroceriesShop:
                case DictShopTypeEnum.GloryShop:
                case DictShopTypeEnum.BreakThroughShop:
                case DictShopTypeEnum.GuildShop:
                case DictShopTypeEnum.CountryShop:
                case DictShopTypeEnum.MysteryShop:
				case DictShopTypeEnum.CrossRaceShop:
                        m_otherShopObj.gameObject.SetActive(true);
					    m_otherShopObj.Init(curShopType);
                        break;
            }
        }
	}
}
