/*
 * Fills one shop item cell with a coloured name, price, currency sprite, item icon, sold mark and
 * a lock state that depends on the shop type. A click opens the buy page with this cell's data.
 * When a purchase is reported back, the cell marks itself as sold and the shop page's economy
 * panel re-reads the player's currency.
 */
namespace CysaVel.UI
{
	using System;
	using UnityEngine;
	using CysaVel;

	/// <summary>
	/// shop item.
	/// </summary>
	public class ShopItemPref : MonoBehaviour
	{
		public UILabel m_shopItemName;

		public UILabel m_shopItemPrice;

		public UISprite m_economyTypeSpr;

		public UISprite m_isSelledSpr;

		public UISprite m_isUnLockSpr;

		public GameObject m_shopItemObj;

		private ShopItemData m_shopItemData;

		private DictShopTypeEnum m_curShopType;

		public ShopItemData shopItemData
		{
			get
			{
				return m_shopItemData;
			}
			set
			{
				m_shopItemData = value;
			}
		}

		public void Init(ShopItemData shopItemData, DictShopTypeEnum shopType)
		{
			m_shopItemData = shopItemData;
			m_curShopType = shopType;

			if(shopItemData.GoodsModel != null)
			{
                // NGUI colour tags wrap the name in the goods quality colour. Name and price are
                // left unchanged when GoodsModel is null.
                m_shopItemName.text = "[" + UICommon.GetGoodsQuaColor(shopItemData.GoodsModel.goodsQualityId) + "]" + shopItemData.GoodsModel.goodsName + "[-]";
				m_shopItemPrice.text = shopItemData.price.ToString();
			}

			String economySprName = UICommon.GetEconomySprName(shopItemData.costType);
			m_economyTypeSpr.spriteName = economySprName;
			m_economyTypeSpr.MakePixelPerfect();

			Item item = new Item(DictClassEnum.Goods, shopItemData.goodsObjId, shopItemData.itemNum);
			ItemIcon icon = IconFact.CreateItemIcon(item, false);
			// The icon is placed at depth 20 and parented under m_shopItemObj; each Init call adds
			// another icon.
			UITools.SetDepth(icon.gameObject, 20);
			UITools.AddChild(icon.gameObject, m_shopItemObj.gameObject);
			this.IsSelled(shopItemData.isSelled);

			// VIP shop items lock on the VIP check and all others on the title check. A locked
			// item shows the lock sprite and is greyed out.
			if(m_curShopType == DictShopTypeEnum.VipShop)
			{
				m_isUnLockSpr.enabled = !m_shopItemData.IsVipUnLock();
				UITools.GrayObj(this.gameObject, !m_shopItemData.IsVipUnLock());
			}
			else
			{
				m_isUnLockSpr.enabled = !m_shopItemData.IsTitleUnLock();
				UITools.GrayObj(this.gameObject, !m_shopItemData.IsTitleUnLock());
			}
		}

		public void OnClickShopItem()
		{
            BuyShopItemPage page = UIPageManager.Instance.OpenPage("Shop/BuyShopItemPage", string.Empty, true) as BuyShopItemPage;
            // The shop type passed here comes from ShopManager, not from m_curShopType.
            page.Init(ShopManager.Instance.shopTypeEnum, this.shopItemData,this.OnBuyCallBack);
		}

		private void OnBuyCallBack(Int32 buyShopItemId)
		{
			// The sold flag is set on the shared ShopItemData, so it persists in the list held by
			// OtherShopPage until the next reply replaces it.
			this.shopItemData.isSelled = true;
			this.IsSelled(this.shopItemData.isSelled);

			UIShopPage shopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
			if (shopPage != null)
			{
				shopPage.m_otherShopObj.m_shopEconomyInfo.Refresh();
			}
		}

		public void IsSelled(Boolean isSelled)
		{
			m_isSelledSpr.enabled = isSelled;			
		}
	}
}
