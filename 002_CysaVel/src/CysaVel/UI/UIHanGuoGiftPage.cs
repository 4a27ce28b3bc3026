/*
 * Popup that lists the gift products of one gift type, one UIGiftProductCell per product, with a
 * rule text and an NPC picture. Init fills the labels, picks the NPC texture and remembers the
 * gift type before it builds the product grid. While the page is open it listens for payment
 * updates. On an update it requests the gift info again and rebuilds only the entry whose giftType
 * matches the stored one. The "today not show" toggle sends a setting only when its value changes.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    /// <summary>
    /// 首冲礼包界面, StrId: StaticGiftPayment
    /// </summary>
    public class UIHanGuoGiftPage : UIPage
    {
        public UILabel m_titleLab;
        public UILabel m_productNameLab;
        public UILabel m_todayNotShowLab;
        public UILabel m_activityRuleLab;
        public UIGrid m_grid;
        public UITextureWrap m_npcTexture;
        /// <summary>
        /// Registering on open pairs with the removal in DoClose, so the manager holds this page's
        /// handler only while the page is open.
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
            // Only the strings "1" to "5" select their own picture; any other value, null
            // included, falls back to the first hero picture.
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
            // m_giftType must be set here because the refresh callback and the toggle handler both
            // key on it.
            m_giftType = paymentInfo.giftType;
            RefreshPackageContent(paymentInfo.one);
        }
        void RefreshPackageContent(List<PaymentWindowOne> productList)
        {
            // Old cells are removed first, so a refresh after payment replaces the list instead of
            // appending to it.
            UITools.CleanParentChlid(m_grid.gameObject);
            for (int i = 0; i < productList.Count; i++)
            {
                // Each prefab instance must carry a UIGiftProductCell, which fills itself from its
                // product entry.
                GameObject obj = UITools.CreatObj("UI/Pages/HanGuoGiftPage/GiftPaymentItem");
                obj.GetComponent<UIGiftProductCell>().Init(productList[i]);
                UITools.AddChildAutoDepth(obj, m_grid.GetComponent<UIWidget>());
            }
            m_grid.Reposition();
        }
        void OnPaymentFinished()
        {
            //刷新界面
            PaymentManager.Instance.GetGiftPaymentInfo(OnGetGiftPaymentInfoCallBack, null);
        }
        void OnGetGiftPaymentInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            // On a nonzero error code the grid keeps its current content. Only the first entry
            // with a matching giftType is used, and with no match nothing changes.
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
            // m_curCheckValue starts as false, so a toggle event that reports false before any
            // change sends no request.
            if (toggle.value != m_curCheckValue)
            {
                m_curCheckValue = toggle.value;
                PaymentManager.Instance.SetTodayNotShow(m_giftType, m_curCheckValue, null, null);
            }
        }
    }
}
