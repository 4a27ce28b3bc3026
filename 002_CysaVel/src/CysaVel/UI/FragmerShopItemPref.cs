/*
 * Shows one entry of a shop list and opens the buy box when clicked. Init fills the
 * quality-colored name and price from the goods model, the cost sprite and an item icon, and grays
 * the entry while the item's title is locked. After a purchase, OnBuyCallBack refreshes the
 * fragment balance on the fragment shop page and on the equipment shop tab.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class FragmerShopItemPref : MonoBehaviour
    {
        public UILabel m_shopItemName;
        public UILabel m_shopItemPrice;
        public UISprite m_economyTypeSpr;
        public GameObject m_shopItemObj;
        
        private ShopItemData m_shopItemData;
        public ShopItemData shopItemData
        {
            get { return m_shopItemData; }
            set { m_shopItemData = value; }
        }

        public void Init(ShopItemData _shopItemData)
        {
            shopItemData = _shopItemData;
            // Without a goods model, name and price keep their prefab text, while the sprite, icon
            // and gray state are still set.
            if (shopItemData.GoodsModel != null)
            {
                m_shopItemName.text = "[" + UICommon.GetGoodsQuaColor(shopItemData.GoodsModel.goodsQualityId) + "]"
                               + shopItemData.GoodsModel.goodsName + "[-]";

                m_shopItemPrice.text = shopItemData.price.ToString();  
            }
            string spriteName = UICommon.GetEconomySprName(shopItemData.costType);
            m_economyTypeSpr.spriteName = spriteName;
            m_economyTypeSpr.MakePixelPerfect();

            Item item = new Item(DictClassEnum.Goods,shopItemData.goodsObjId, shopItemData.itemNum);
            ItemIcon itemIcon = IconFact.CreateItemIcon(item);
            UITools.SetDepth(itemIcon.gameObject, 20);
            UITools.AddChild(itemIcon.gameObject, m_shopItemObj.gameObject);

            UITools.GrayObj(this.gameObject, !m_shopItemData.IsTitleUnLock());
        }

        public void OnClickShopItem()
        {
            BuyShopItemBox uiPage = UIPageManager.Instance.OpenPage("Shop/BuyShopItemBox") as BuyShopItemBox;
            // Uses the shop type currently set on ShopManager.
            uiPage.Init(ShopManager.Instance.shopTypeEnum, shopItemData, OnBuyCallBack);
        }

        private void OnBuyCallBack(int buyShopItemId)
        {
            // Each page is refreshed only if GetPage returns it as that type.
            EquipFragmentShopPage equipFragmentShopPage = UIPageManager.Instance.GetPage("Shop/EquipShop/EquipFragmentShopPage") as EquipFragmentShopPage;
            if (equipFragmentShopPage != null)
            {
                equipFragmentShopPage.RefreshEconomyInfo();
            }

            UIShopPage uiShopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
            if (uiShopPage != null)
            {
                uiShopPage.m_equipShopObj.RefreshEconomyInfo();
            }
        }
    }
}
