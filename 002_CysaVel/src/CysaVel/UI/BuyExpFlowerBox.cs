/*
 * A purchase dialog for one flower-shop item, with a quantity stepper and a ruby cost readout.
 * Init fills the labels and icon, works out a starting quantity for ride-quality items, and then
 * calls RefreshDate. Each stepper click changes either RideGoodsnum or m_BuyFlowerNum, depending
 * on isRideGoods, and then calls RefreshDate again. RefreshDate copies the quantity to the label
 * and recomputes m_CostRubyNum. OnClickBuy checks the ruby balance and the minimum level before
 * asking ShopManager to buy. A successful reply shows a popup and fires the listener registered
 * through SetBuySucceedCallBack.
 */
using UnityEngine;
using CysaVel.UI;


namespace CysaVel.UI
{
    public class BuyExpFlowerBox : UIPage
    {
        public UILabel m_ExpFlowerLb;//经验花名称
        public UILabel m_AddExpNumLb;//经验花提升的经验
        public UILabel m_BuyPriceLb;//购买价格
        public UISprite m_RubySp;//钻石图标
        public UILabel m_RubyNum;//钻石数量

        public UIWidget m_GoodIcon;//物品图层
        public UILabel m_BuyFlowerNumLb;//经验花数量
        public UILabel m_BuyLb;//购买文本
        public UILabel addbtnLab;
        public UILabel subbtnLab;
        public UILabel m_MaxLb;
        public UILabel m_MinLb;

        /// <summary>
        /// Optional listener set through SetBuySucceedCallBack; it only fires after a purchase
        /// reply with error code 0.
        /// </summary>
        private BuyExpFlowerBox.BuySucceedCallBack m_SucceedCallBack;
        /// <summary>
        /// Quantity sent with the purchase request; it starts at 1, and for ride-quality items
        /// RefreshDate overwrites it with RideGoodsnum.
        /// </summary>
        private int m_BuyFlowerNum = 1;
        private DictShopItem.Model m_FlowerItemData;
        /// <summary>
        /// Total ruby cost for the current quantity; RefreshDate rewrites it and OnClickBuy
        /// compares it with the player's balance.
        /// </summary>
        private int m_CostRubyNum = 0;

        /// <summary>
        /// Set in each RefreshDate call from IsRideQualityUpGoods; Init ends with RefreshDate, so
        /// it is set before any button handler reads it.
        /// </summary>
        private bool isRideGoods = false;
        /// <summary>
        /// Quantity that the stepper edits for ride-quality items; it is kept between 1 and
        /// canMaxNum by Init and the click handlers.
        /// </summary>
        private int RideGoodsnum = 0;

        public void Init(DictShopItem.Model flowerItemData)
        {
            m_FlowerItemData = flowerItemData;
            m_BuyPriceLb.text = LanguageManager.Instance.GetText("shop", "buy") + LanguageManager.Instance.GetText("shop", "price") + LanguageManager.Instance.GetText("symbol", ":");
            m_BuyLb.text = LanguageManager.Instance.GetText("shop", "buySpace");
            m_MaxLb.text = LanguageManager.Instance.GetText("bag", "max");
            m_MinLb.text = LanguageManager.Instance.GetText("bag", "min");
            addbtnLab.text = LanguageManager.Instance.GetText("common", "addsign");
            subbtnLab.text = LanguageManager.Instance.GetText("common", "subsign");
            // The name label is only written when a goods model exists; the name is wrapped in a
            // quality colour tag and closed by "[-]".
            if (Goods.GetGoodsModel(m_FlowerItemData.objId) != null)
            {
                m_ExpFlowerLb.text = ("[" + UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_FlowerItemData.objId).goodsQualityId) + "]") + Goods.GetGoodsModel(m_FlowerItemData.objId).goodsName + "[-]";
            }

            // The icon is attached only when creation returns an object that Unity's bool test
            // treats as live.
            GoodsIcon icon = IconFact.CreateGoodsIcon(m_FlowerItemData.objId, null);
            if (icon)
            {
                UITools.AddChildAutoDepth(icon.gameObject, m_GoodIcon);
            }
            // Starts from what the next ride quality still needs. For example, 10 needed and 3
            // owned gives 7. That is clamped to canMaxNum and then raised to at least 1, so owning
            // 12 (giving -2) yields 1. The minimum clamp comes last, so a canMaxNum below 1 still
            // gives 1.
            RideGoodsnum = RideManager.Instance.CurPlayerRide.GetQualityUpNeedGoodsNum(RideManager.Instance.CurPlayerRide.Quality + 1) - GoodsManager.Instance.GetGoodsNum(m_FlowerItemData.objId);

            if (RideGoodsnum > flowerItemData.canMaxNum)
            {
                RideGoodsnum = flowerItemData.canMaxNum;
            }
            if (RideGoodsnum < 1)
            {
                RideGoodsnum = 1;
            }

            RefreshDate();
        }

        public void RefreshDate()
        {
            // The supplied-exp amount is only shown for items that are not ride-quality items.
            int addExpNum = GoodsManager.Instance.GetHeroExpGoodsSupplyExp(m_FlowerItemData.objId); ;
            isRideGoods = GoodsManager.Instance.IsRideQualityUpGoods(m_FlowerItemData.objId);
            if (isRideGoods)
            {

                m_AddExpNumLb.text = string.Empty;
                // Ride items mirror RideGoodsnum here, so stepper changes to RideGoodsnum reach
                // the purchase quantity on every refresh.
                m_BuyFlowerNum = RideGoodsnum;
                m_BuyFlowerNumLb.text = m_BuyFlowerNum.ToString();
            }
            else
            {
                m_AddExpNumLb.text = LanguageManager.Instance.GetText("shop", "explab") + addExpNum.ToString();
                m_BuyFlowerNumLb.text = m_BuyFlowerNum.ToString();
            }

            // The price is cast to int and then multiplied; for example, price 50 with quantity 7
            // gives 350 rubies.
            m_CostRubyNum = (int)m_FlowerItemData.price * m_BuyFlowerNum;
            m_RubyNum.text = m_CostRubyNum.ToString();
        }

        /// <summary>
        /// buy
        /// </summary>
        public void OnClickBuy()
        {
            // The ruby balance is checked first and the level limit second; the buy request is
            // sent only when both pass.
            if (m_CostRubyNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
            else
            {
                if (m_FlowerItemData.limitMinLevel > UserManager.Instance.CurPlayer.Level)
                {
                    string msg = string.Format(LanguageManager.Instance.GetText("shop", "needPlayerLevel"), m_FlowerItemData.limitMinLevel);
                    BoxManager.intance.CreatPopMsgBox(msg);
                }
                else
                {
                    // The request always uses the flower shop type and the current quantity; the
                    // reply goes to OnBuyExpCallBack.
                    ShopManager.Instance.BuyShopItem(DictShopTypeEnum.FlowerShop, m_FlowerItemData.shopItemId, m_BuyFlowerNum, OnBuyExpCallBack, null);
                }
            }
        }

        public void OnBuyExpCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code is ignored here: no popup appears and the listener does not
            // fire.
            if (errorCode == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop", "buySucceed"));
                OnBuySucceedCallBack();
            }
        }

        /// <summary>
        /// Decrements the active quantity, never going below 1, and then refreshes the cost.
        /// </summary>
        public void OnClickSub()
        {
            if (isRideGoods)//坐骑升阶药水
            {
                if (RideGoodsnum > 1)
                {
                    RideGoodsnum--;
                }
            }
            else
            {
                if (m_BuyFlowerNum > 1)
                {
                    m_BuyFlowerNum--;
                }
            }
            RefreshDate();
        }
        /// <summary>
        /// Increments the active quantity up to the item's canMaxNum and then refreshes the cost.
        /// </summary>
        public void OnClickAdd()
        {
            int maxnum = m_FlowerItemData.canMaxNum;
            if (isRideGoods)
            {
                if (RideGoodsnum < maxnum)
                {
                    RideGoodsnum++;
                }
            }
            else
            {
                if (m_BuyFlowerNum < maxnum)
                {
                    m_BuyFlowerNum++;
                }
            }
            RefreshDate();
        }
        /// <summary>
        /// Jumps straight to canMaxNum without looking at the ruby balance; OnClickBuy rejects the
        /// purchase later if it cannot be afforded.
        /// </summary>
        public void OnClickMax()
        {
            int maxNum = m_FlowerItemData.canMaxNum;

            if (isRideGoods)
            {
                RideGoodsnum = maxNum;
            }
            else
            {
                m_BuyFlowerNum = maxNum;
            }
            RefreshDate();
        }
        /// <summary>
        /// Resets the active quantity to 1 and refreshes the cost.
        /// </summary>
        public void OnClickMin()
        {
            int minNum = 1;
            if (isRideGoods)
            {
                RideGoodsnum = minNum;
            }
            else
            {
                m_BuyFlowerNum = minNum;
            }

            RefreshDate();
        }

        public void SetBuySucceedCallBack(BuyExpFlowerBox.BuySucceedCallBack callBack)
        {
            this.m_SucceedCallBack = callBack;
        }

        public void OnBuySucceedCallBack()
        {
            if (this.m_SucceedCallBack != null)
            {
                m_SucceedCallBack();
            }
        }

        public delegate void BuySucceedCallBack();


    }
}
