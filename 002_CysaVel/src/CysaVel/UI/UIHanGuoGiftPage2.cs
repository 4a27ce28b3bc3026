/*
 * Single-product variant of the gift popup in UIHanGuoGiftPage. It shares the NPC picture, payment
 * listener and toggle logic with that page. It differs in that the page owns the buy button and
 * shows only the first product of the list. That product's items are split across two grids: the
 * first four go in the upper grid and the rest in the lower one. After a payment update it
 * requests the gift info again and redraws from the entry with the stored gift type. That redraw
 * also updates the payment id used by the buy button.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    /// <summary>
    /// 首冲礼包界面, StrId: StaticGiftPayment
    /// </summary>
    public class UIHanGuoGiftPage2 : UIPage
    {
        public UILabel m_titleLab;
        public UILabel m_productNameLab;
        public UILabel m_todayNotShowLab;
        public UILabel m_activityRuleLab;
        public UILabel m_btnLab;
        public UIGrid m_gridUp;
        public UIGrid m_gridDown;
        public GameObject m_buyBtn;
        public UITextureWrap m_npcTexture;
        /// <summary>
        /// Set only by RefreshPackageContent from the first product, and sent by OnBuyBtnClick.
        /// </summary>
        string m_paymentId;
        /// <summary>
        /// The listener registered here is removed in DoClose, so updates reach the page only while
        /// it is open.
        /// </summary>
        protected override void DoOpen()
        {
            PaymentManager.Instance.RegisterPaymentInfoUpdate(OnPaymentFinished);
            base.DoOpen();
        }
        public override void DoClose()
        {
            PaymentManager.Instance.UnRegisterPaymentInfoUpdate(OnPaymentFinished);
            base.DoClose();
        }
        public void Init(string noticeContent, PaymentWindowInfo paymentInfo)
        {
            m_todayNotShowLab.text = LanguageManager.Instance.GetText("payment", "todayNotShow");
            m_activityRuleLab.text = noticeContent;
            m_titleLab.text = paymentInfo.giftName;
            m_productNameLab.text = paymentInfo.productName;
            // Values "1" to "5" pick their own picture; anything else, null included, uses the
            // first.
            switch (paymentInfo.npcType)
            {
                case "1":
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_1";
                    break;
                case "2":
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_2";
                    break;
                case "3":
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_3";
                    break;
                case "4":
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_4";
                    break;
                case "5":
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_5";
                    break;
                default:
                    m_npcTexture.ResourcePath = "HanGuoGiftPageNpc/hanguo_giftpage_hero_1";
                    break;
            }
            // Stored before the refresh because the payment callback and the toggle both key on
            // it.
            m_giftType = paymentInfo.giftType;
            RefreshPackageContent(paymentInfo.one);
        }
        void RefreshPackageContent(List<PaymentWindowOne> productList)
        {
            PaymentWindowOne product;
            // An empty list returns before anything is cleared, so earlier icons, the price text,
            // the button state and m_paymentId stay as they were.
            if (productList.Count > 0)
            {
                product = productList[0];
            }
            else
            {
                return;
            }
            // Overwritten on each refresh, so a purchase always uses the product from the latest
            // info.
            m_paymentId = product.paymentId;
            UITools.CleanParentChlid(m_gridUp.gameObject);
            UITools.CleanParentChlid(m_gridDown.gameObject);
            for (int i = 0; i < product.item.Count; i++)
            {
                Reward itemInfo = new Reward(product.item[i].classId, product.item[i].objId, product.item[i].number);
                ItemIcon iconObj = IconFact.CreateRewardItemIcon(itemInfo, false, null);
                // With six items, indices 0 to 3 go to the upper grid and 4 and 5 to the lower
                // grid.
                if (i < 4)
                {
                    UITools.AddChildAutoDepth(iconObj.gameObject, m_gridUp.GetComponent<UIWidget>());
                }
                else
                {
                    UITools.AddChildAutoDepth(iconObj.gameObject, m_gridDown.GetComponent<UIWidget>());
                }
                iconObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                iconObj.SetShowGoodsTip();
            }
            // Both grids are repositioned after the loop, even one that received no icons.
            m_gridUp.Reposition();
            m_gridDown.Reposition();
            m_btnLab.text = product.moneyType + " " + product.price;
            // The button's click handling and gray look are set together on each path, so a
            // refresh can turn the button either on or off.
            if (product.canBuy)
            {
                m_buyBtn.GetComponent<UIButton>().enabled = true;
                UITools.GrayObj(m_buyBtn, false);
            }
            else
            {
                m_buyBtn.GetComponent<UIButton>().enabled = false;
                UITools.GrayObj(m_buyBtn, true);
            }
        }

        /// <summary>
        /// Until a refresh with at least one product has run, m_paymentId has no value from any
        /// product.
        /// </summary>
        public void OnBuyBtnClick()
        {
            PaymentManager.Instance.Pay(m_paymentId, string.Empty);
        }


        void OnPaymentFinished()
        {
            //刷新界面
            PaymentManager.Instance.GetGiftPaymentInfo(OnGetGiftPaymentInfoCallBack, null);
        }
        void OnGetGiftPaymentInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            // A failed request leaves the page as it is. The first entry whose giftType matches is
            // used, and with no match nothing is redrawn.
            if (errorCode == 0)
            {
                SCGetPaymentWindowInfo msg = extraObj as SCGetPaymentWindowInfo;
                for (int i = 0; i < msg.paymentWindowInfoList.Count; i++)
                {
                    PaymentWindowInfo info = msg.paymentWindowInfoList[i];
                    if (info.giftType == m_giftType)
                    {
                        RefreshPackageContent(info.one);
                        return;
                    }
                }
            }
        }

        bool m_curCheckValue;
        int m_giftType;
        public void OnTodayNotShowCheck(UIToggle toggle)
        {
            // Only changes from the last sent value reach the manager; m_curCheckValue starts
            // false.
            if (toggle.value != m_curCheckValue)
            {
                m_curCheckValue = toggle.value;
                PaymentManager.Instance.SetTodayNotShow(m_giftType, m_curCheckValue, null, null);
            }
        }
    }
}
