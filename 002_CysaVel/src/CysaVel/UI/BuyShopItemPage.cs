/*
 * A single-purchase page that buys the item's fixed itemNum in one request, with no stepper. Init
 * shows the name, the owned count, the description, the price with its currency sprite, and the
 * icon. When the title requirement is unmet, Init appends a coloured unlock hint to the
 * description and greys the page. OnClickBuyBtn picks the unlock rule by shop type: VIP for
 * VipShop, title for the rest. It then checks the sold flag and the currency. A successful reply
 * follows the same path as the stepper dialog: store the objects, fire the callback, close, then
 * show the rewards in DoClose.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class BuyShopItemPage : UIPage
    {
        public UILabel m_goodsNameLab;

        public UILabel m_goodsNumLab;

        public UILabel m_curHaveNumLab;

        public UILabel m_goodsStateLab;

        public UILabel m_goodsPriceLab;

        public UILabel m_btnLab;

        public UISprite m_economySpr;

        public GameObject m_goodsIconObj;

        private DictShopTypeEnum m_shopType;

        private ShopItemData m_shopItemData;

        private Void_Int m_buyCallBack;

        /// <summary>
        /// Objects granted by the last purchase; the list starts empty, so closing without buying
        /// opens no reward page.
        /// </summary>
        private List<SingleObject> m_singleObject = new List<SingleObject>();

        public BuyShopItemPage()
        {
        }

        public void Init(DictShopTypeEnum shopType, ShopItemData shopItemData, Void_Int buyCallBack)
        {
            this.m_shopType = shopType;
            this.m_shopItemData = shopItemData;
            this.m_buyCallBack = buyCallBack;
            this.m_goodsNameLab.text = "[" + UICommon.GetGoodsQuaColor(shopItemData.GoodsModel.goodsQualityId) + "]" + shopItemData.GoodsModel.goodsName + "[-]";
            this.m_goodsNumLab.text = string.Empty;
            int goodsNum = GoodsManager.Instance.GetGoodsNum(shopItemData.goodsObjId);
            // The localized template receives the player's current count of this goods.
            this.m_curHaveNumLab.text = string.Format(LanguageManager.Instance.GetText("shop1", "yongyou"), goodsNum);
            if (this.m_shopItemData.IsTitleUnLock())
            {
                this.m_goodsStateLab.text = shopItemData.GoodsModel.desc;
            }
            else
            {
                DictTitle.Model model = DictDataManager.Instance.dictTitle.GetModel(this.m_shopItemData.needTitleId);
                string unlockMsg = LanguageManager.Instance.GetText("shop1", "titleUnLock");
                if (model != null)
                {
                    unlockMsg = string.Format(unlockMsg, model.titleName);
                }
                // Locked items keep their description and gain the unlock text on a new line
                // inside a colour tag closed by "[-]".
                this.m_goodsStateLab.text = shopItemData.GoodsModel.desc + "\n[FF0000FF]" + unlockMsg + "[-]";
            }
            this.m_goodsPriceLab.text = shopItemData.price.ToString();
            this.m_btnLab.text = LanguageManager.Instance.GetText("shop1", "buyBtnLab");
            // The currency sprite follows costType; MakePixelPerfect then resizes the sprite to
            // its native size.
            this.m_economySpr.spriteName = UICommon.GetEconomySprName(shopItemData.costType);
            this.m_economySpr.MakePixelPerfect();
            // The icon item carries itemNum, so it shows the bundle size that one purchase grants.
            Item item = new Item(DictClassEnum.Goods, shopItemData.goodsObjId, shopItemData.itemNum);
            ItemIcon itemIcon = IconFact.CreateItemIcon(item, false);
            UITools.SetDepth(itemIcon.gameObject, 20);
            UITools.AddChild(itemIcon.gameObject, this.m_goodsIconObj.gameObject);
            UITools.GrayObj(base.gameObject, !this.m_shopItemData.IsTitleUnLock());
        }

        public void OnClickBuyBtn()
        {
            // VipShop items are gated by VIP unlock, and every other shop type by title unlock.
            if (((this.m_shopType != DictShopTypeEnum.VipShop) ? this.m_shopItemData.IsTitleUnLock() : this.m_shopItemData.IsVipUnLock()))
            {
                if (this.m_shopItemData.isSelled)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop1", "selled"));
                }
                else
                {
                    // When the currency check fails, this page closes itself instead of staying
                    // open.
                    if (!AttentionManager.IsEnoughAttention(this.m_shopItemData.EconomyType, (int)this.m_shopItemData.price))
                    {
                        this.Close();
                        return;
                    }
                    // The quantity sent is the item's fixed itemNum.
                    ShopManager.Instance.BuyShopItem(this.m_shopType, this.m_shopItemData.shopItemId, this.m_shopItemData.itemNum, new LogicDelegate(this.BuyShopItemCallBack), null);
                }
            }
            else if (this.m_shopType == DictShopTypeEnum.VipShop)
            {
                string unlockMsg = LanguageManager.Instance.GetText("shop1", "vipUnLock");
                // The required VIP id is inserted directly into the localized template.
                unlockMsg = string.Format(unlockMsg, this.m_shopItemData.needVipId);
                BoxManager.intance.CreatPopMsgBox(unlockMsg);
            }
            else
            {
                // If the title model is missing, the template text is shown unformatted.
                DictTitle.Model model = DictDataManager.Instance.dictTitle.GetModel(this.m_shopItemData.needTitleId);
                string unlockMsg = LanguageManager.Instance.GetText("shop1", "titleUnLock");
                if (model != null)
                {
                    unlockMsg = string.Format(unlockMsg, model.titleName);
                }
                BoxManager.intance.CreatPopMsgBox(unlockMsg);
            }
        }

        private void BuyShopItemCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.m_singleObject = (extraObj as List<SingleObject>);
                if (this.m_buyCallBack != null)
                {
                    this.m_buyCallBack(this.m_shopItemData.shopItemId);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Converts each granted object into a Reward shown on a single page, then drops the
        /// callback and empties the list for reuse.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            if (this.m_singleObject.Count > 0)
            {
                List<Reward> rewards = new List<Reward>();
                using (List<SingleObject>.Enumerator enumerator = this.m_singleObject.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SingleObject singleObject = enumerator.Current;
                        rewards.Add(new Reward(singleObject.classId, singleObject.objId, singleObject.valNum));
                    }
                }
                BoxManager.intance.CreatGetRewardPage(rewards);
            }
            this.m_buyCallBack = null;
            this.m_singleObject.Clear();
        }
    }
}
