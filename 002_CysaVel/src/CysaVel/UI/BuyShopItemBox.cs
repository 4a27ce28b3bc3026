/*
 * A purchase dialog for one shop item with a quantity stepper, usable for any shop type passed to
 * Init. Init stores the shop type, item and callback, fills the labels and icon, and greys the box
 * when the item's title requirement is unmet. OnClickBuy checks the title unlock, the sold flag
 * and the currency, in that order, before calling BuyShopItem with the chosen quantity. A
 * successful reply stores the returned objects, fires the callback with the shop item id, and
 * closes the dialog. DoClose turns those objects into one reward page and then clears its state.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class BuyShopItemBox : UIPage
    {
        public UILabel m_goodsNameLab;

        public UILabel m_goodsStateLab;

        public UILabel m_goodsPriceLab;

        public UILabel m_goodsNumLab;

        public UILabel m_BuyLb;

        public UILabel m_MaxLb;

        public UILabel m_MinLb;

        public UILabel addbtnLab;

        public UILabel subbtnLab;

        public UnityEngine.GameObject m_goodsIconObj;

        private DictShopTypeEnum m_shopType;

        private ShopItemData m_shopItemData;

        /// <summary>
        /// Receives the shop item id after a successful purchase; DoClose sets it to null.
        /// </summary>
        private Void_Int m_buyCallBack;

        /// <summary>
        /// Objects granted by the last purchase; the list starts empty, so closing without buying
        /// shows no reward page.
        /// </summary>
        private List<SingleObject> m_singleObject = new List<SingleObject>();

        /// <summary>
        /// Quantity, kept between 1 and canBuyMaxNum by the stepper handlers.
        /// </summary>
        private int m_BuyNum = 1;

        public BuyShopItemBox()
        {
        }

        public void Init(DictShopTypeEnum shopType, ShopItemData shopItemData, Void_Int buyCallBack)
        {
            this.m_shopType = shopType;
            this.m_shopItemData = shopItemData;
            this.m_buyCallBack = buyCallBack;
            this.m_BuyLb.text = LanguageManager.Instance.GetText("shop", "buySpace");
            this.m_MaxLb.text = LanguageManager.Instance.GetText("bag", "max");
            this.m_MinLb.text = LanguageManager.Instance.GetText("bag", "min");
            this.addbtnLab.text = LanguageManager.Instance.GetText("common", "addsign");
            this.subbtnLab.text = LanguageManager.Instance.GetText("common", "subsign");
            // The name is wrapped in the quality colour tag and closed by "[-]".
            this.m_goodsNameLab.text = "[" + UICommon.GetGoodsQuaColor(shopItemData.GoodsModel.goodsQualityId) + "]" + shopItemData.GoodsModel.goodsName + "[-]";
            this.m_goodsNumLab.text = this.m_BuyNum.ToString();
            this.m_goodsStateLab.text = shopItemData.GoodsModel.desc;
            this.m_goodsPriceLab.text = shopItemData.price.ToString();
            // The icon item is built with a count of 0, so no bundle size is passed to it.
            Item item = new Item(DictClassEnum.Goods, shopItemData.goodsObjId, 0);
            ItemIcon itemIcon = IconFact.CreateItemIcon(item, false);
            UITools.SetDepth(itemIcon.gameObject, 20);
            UITools.AddChild(itemIcon.gameObject, this.m_goodsIconObj.gameObject);
            // Title-locked items are greyed but still clickable; the buy button then shows the
            // unlock requirement.
            UITools.GrayObj(base.gameObject, !this.m_shopItemData.IsTitleUnLock());
        }

        public void RefreshDate()
        {
            // Shows the total price, for example unit price 30 times quantity 4 gives 120.
            this.m_goodsPriceLab.text = (this.m_shopItemData.price * this.m_BuyNum).ToString();
            this.m_goodsNumLab.text = this.m_BuyNum.ToString();
        }

        public void OnClickBuy()
        {
            if (this.m_shopItemData.IsTitleUnLock())
            {
                if (this.m_shopItemData.isSelled)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop1", "selled"));
                }
                else
                {
                    // IsEnoughAttention receives the single-unit price cast to int; when it
                    // returns false, the method stops without sending a request.
                    if (!AttentionManager.IsEnoughAttention(this.m_shopItemData.EconomyType, (int)this.m_shopItemData.price))
                    {
                        return;
                    }
                    ShopManager.Instance.BuyShopItem(this.m_shopType, this.m_shopItemData.shopItemId, this.m_BuyNum, new LogicDelegate(this.BuyShopItemCallBack), null);
                }
            }
            else
            {
                // If the title model is missing, the unlock template is shown unformatted.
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
                // The reply is cast with as, so an extraObj of any other type leaves null here.
                this.m_singleObject = (extraObj as List<SingleObject>);
                if (this.m_buyCallBack != null)
                {
                    // The callback fires before Close, while the item data is still held.
                    this.m_buyCallBack(this.m_shopItemData.shopItemId);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Builds one Reward for each granted object from its class id, object id and amount, and
        /// shows them together on one page. It then drops the callback and empties the list, so a
        /// reused dialog starts clean.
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

        public void OnClickSub()
        {
            if (this.m_BuyNum > 1)
            {
                this.m_BuyNum--;
            }
            this.RefreshDate();
        }

        public void OnClickAdd()
        {
            int maxNum = this.m_shopItemData.canBuyMaxNum;
            if (this.m_BuyNum < maxNum)
            {
                this.m_BuyNum++;
            }
            this.RefreshDate();
        }

        /// <summary>
        /// The quantity is set from how many items the player's equip-shop-fragment balance can pay
        /// for. For example, 250 fragments at price 60 truncates to 4. That figure is capped at
        /// canBuyMaxNum, and a result of 0 becomes 1.
        /// </summary>
        public void OnClickMax()
        {
            int maxNum = this.m_shopItemData.canBuyMaxNum;
            int fragmentNum = (int)UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.EquipShopFragment);
            int affordableNum = (int)(fragmentNum / this.m_shopItemData.price);
            if (affordableNum > maxNum)
            {
                this.m_BuyNum = maxNum;
            }
            else if (affordableNum == 0)
            {
                this.m_BuyNum = 1;
            }
            else
            {
                this.m_BuyNum = affordableNum;
            }
            this.RefreshDate();
        }

        public void OnClickMin()
        {
            this.m_BuyNum = 1;
            this.RefreshDate();
        }
    }
}
