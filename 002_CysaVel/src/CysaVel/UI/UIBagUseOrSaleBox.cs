/*
 * A dialog to use or sell a quantity of one goods item. The operation type and goods id come from
 * the "type" and "goodId" open options. Init shows the icon and name, then sets the quantity to
 * its maximum, which also fills the sale price. After that it wires the operate button to OnUse or
 * OnSale and sets type-specific sprites and texts. The +, -, max and min buttons change the
 * quantity through UseOrSaleNum, which redraws the labels. On success each request closes the
 * dialog, and use also shows any rewards returned.
 */
using UnityEngine;
using CysaVel;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIBagUseOrSaleBox : UIPage
    {
        public UISprite m_title;
        public UIWidget m_GoodWg;
        public UILabel m_GoodName;
        public UILabel m_PriceTitle;
        public UILabel m_Price;
        public UILabel m_UseTitle;
        public UILabel m_OperateNum;
        public GameObject m_UseObj;
        public GameObject m_SaleObj;
        public UILabel m_BtnLb;
        public UIButton m_OperateBtn;
        public UILabel m_MaxLb;
        public UILabel m_MinLb;
        public UISprite m_sellIconSp;

        /// <summary>
        /// Parsed from the "type" option as an int: 0 is Use and 1 is Sale.
        /// </summary>
        public enum OperateType
        {
            Use,
            Sale
        }

        OperateType m_Type;
        int m_GoodId;

        int m_UseOrSaleNum;

        public int UseOrSaleNum
        {
            set
            {
                m_UseOrSaleNum = value;
                RefreshShow();
            }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.Count != 0)
            {
                if (m_options.ContainsKey("type"))
                {
                    // Any int is accepted. Values other than 0 or 1 match no case in the switches
                    // below, so no button handler or type-specific text is set.
                    m_Type = (OperateType)int.Parse(m_options["type"]);
                }
                if (m_options.ContainsKey("goodId"))
                {
                    m_GoodId = int.Parse(m_options["goodId"]);
                }
            }
            Init();
        }

        /// <summary>
        /// The quantity is set after the goods info and after DoOpen has parsed m_Type, because
        /// RefreshShow depends on the type.
        /// </summary>
        public void Init()
        {
            InitGoodsInfo();
            InitUseOrSaleNum();
            InitButtonEvent();
            InitText();
        }

        public void InitText()
        {
            switch (m_Type)
            {
                case OperateType.Sale:
                    m_UseObj.SetActive(false);
                    m_SaleObj.SetActive(true);
                    m_title.spriteName = "pu_txt_chushou";
                    EventDelegate.Add(m_OperateBtn.onClick, new EventDelegate.Callback(OnSale));
                    m_BtnLb.text = LanguageManager.Instance.GetText("bag", "saleSpace");

                    //add sell goods
                    var tSellType = GoodsManager.Instance.GetGoodsPriceType(m_GoodId);
                    // Price types other than Gold and PawnTicket leave the sell icon sprite as it
                    // was.
                    switch (tSellType)
                    {
                        case GoodsSellEnum.Gold:
                            m_sellIconSp.spriteName = "pu_img_tongqian";
                            break;
                        case GoodsSellEnum.PawnTicket:
                            m_sellIconSp.spriteName = "shangdain_img_lingshisuipian_1"; 
                            break;
                    }
                    break;
                case OperateType.Use:
                    m_UseObj.SetActive(true);
                    m_SaleObj.SetActive(false);
                    EventDelegate.Add(m_OperateBtn.onClick, new EventDelegate.Callback(OnUse));
                    m_title.spriteName = "pu_txt_tishi";
                    m_BtnLb.text = LanguageManager.Instance.GetText("bag", "useSpace");
                    break;
            }
            m_MaxLb.text = LanguageManager.Instance.GetText("bag", "max");
            m_MinLb.text = LanguageManager.Instance.GetText("bag", "min");
        }

        public void InitGoodsInfo()
        {
            UITools.CleanParentChlid(m_GoodWg.gameObject);
            GoodsIcon tGoodIcon = IconFact.CreateGoodsIcon(m_GoodId, null);
            UITools.AddChildAutoDepth(tGoodIcon.gameObject, m_GoodWg);
            m_GoodName.text = "[" + UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_GoodId).goodsQualityId) + "]" +
                              Goods.GetGoodsModel(m_GoodId).goodsName + "[-]";
        }

        private void InitButtonEvent()
        {
            switch (m_Type)
            {
                case OperateType.Use:
                    {
                        EventDelegate.Add(m_OperateBtn.onClick, new EventDelegate.Callback(OnUse));
                        break;
                    }
                case OperateType.Sale:
                    {
                        EventDelegate.Add(m_OperateBtn.onClick, new EventDelegate.Callback(OnSale));
                        break;
                    }
            }
        }

        /// <summary>
        /// The quantity starts at the maximum allowed rather than at 1.
        /// </summary>
        private void InitUseOrSaleNum()
        {
            OnClickMax();
        }

        public void RefreshShow()
        {
            m_OperateNum.text = m_UseOrSaleNum.ToString();
            switch (m_Type)
            {
                case OperateType.Sale:
                    {
                        // Price is sellPrice times the quantity, e.g. 20 times 5 gives 100.
                        long tSalePrice = Goods.GetGoodsModel(m_GoodId).sellPrice*m_UseOrSaleNum;
                        m_Price.text = tSalePrice.ToString();
                        m_PriceTitle.text = LanguageManager.Instance.GetText("bag", "salePrice") + LanguageManager.Instance.GetText_Symbol(":");
                        break;
                    }
                // For Use, only the quantity label changes.
                case OperateType.Use:
                    {

                        break;
                    }
            }
        }

        public void OnClickAdd()
        {
            //has select
            bool hasSel = false;
            if (Goods.GetGoodsModel(m_GoodId).maxUse > 0)
            {
                // Same limit as for use: e.g. 4 owned and maxUse 2 stop the count at 2.
                hasSel = m_UseOrSaleNum < GoodsManager.Instance.GetGoodsNum(m_GoodId)
                     && m_UseOrSaleNum < Goods.GetGoodsModel(m_GoodId).maxUse;
            }
            else
            {
                hasSel = m_UseOrSaleNum < GoodsManager.Instance.GetGoodsNum(m_GoodId);
            }

            if (hasSel)
            {
                UseOrSaleNum = ++m_UseOrSaleNum;
            }
        }

        public void OnClickSub()
        {
            if (m_UseOrSaleNum > 1)
            {
                // The count never drops below 1 from this button.
                UseOrSaleNum = --m_UseOrSaleNum;
            }
        }

        public void OnClickMax()
        {
            // Selling may take the whole owned count, ignoring maxUse. Using is capped by maxUse
            // when it is above 0.
            switch (m_Type)
            {
                case OperateType.Sale:
                    UseOrSaleNum = GoodsManager.Instance.GetGoodsNum(m_GoodId);
                    break;
                case OperateType.Use:
                    int tTemp = GoodsManager.Instance.GetGoodsNum(m_GoodId);
                    int tUseMax = Goods.GetGoodsModel(m_GoodId).maxUse;
                    tUseMax = tUseMax > 0 ? tUseMax : tTemp;
                    UseOrSaleNum = tTemp < tUseMax ? tTemp : tUseMax;
                    break;
            }
        }

        public void OnClickMin()
        {
            UseOrSaleNum = 1;
        }

        public void OnUse()
        {
            Item tGood = Item.GoodsToItem(m_GoodId, m_UseOrSaleNum);
            List<Item> m_GoodList = new List<Item> { tGood };
            if (m_UseOrSaleNum < 1)
            {
                m_UseOrSaleNum = 1;
            }
            // The request depends on the goods' use type. Any type outside these three sends
            // nothing and leaves the dialog open.
            switch (GoodsManager.Instance.GetGoodsUseType(m_GoodId))
            {
                case GOODS_USE_TYPE.PHYSICAL_POWER:
                    GoodsManager.Instance.UsePowerItem(m_GoodId, m_UseOrSaleNum, OnUseCallBack);
                    break;
                case GOODS_USE_TYPE.GIFT_BAG:
                    GoodsManager.Instance.UseRandomBox(m_GoodList, OnUseCallBack);
                    break;
                case GOODS_USE_TYPE.PLAYER_TOP_NAME:
                    GoodsManager.Instance.GetPlayerTitleByGoods(m_GoodId, m_UseOrSaleNum, OnUseCallBack);
                    break;
            }
        }

        /// <summary>
        /// Sells a one-item list with the current quantity; the result comes back in
        /// OnSaleCallBack.
        /// </summary>
        public void OnSale()
        {
            Item tGood = Item.GoodsToItem(m_GoodId, m_UseOrSaleNum);
            List<Item> m_GoodList = new List<Item> { tGood };
            GoodsManager.Instance.SellBagGoods(m_GoodList, OnSaleCallBack);
        }

        public void OnSaleCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Close();
            }
        }

        /// <summary>
        /// Closes on success, then opens the reward page only when a non-empty List&lt;Reward&gt;
        /// came back.
        /// </summary>
        public void OnUseCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Close();
                List<Reward> tRewards = extraObj as List<Reward>;
                if (tRewards == null)
                {
                    return;
                }

                if(tRewards.Count > 0)
                {
                    BoxManager.intance.CreatGetRewardPage(tRewards);
                }
            }
        }
    }
}
