/*
 * First-purchase popup. It lists every entry from the pop-window reward table as a scaled item
 * icon with its description label, and drives one button from the VIP gift for level
 * GIFT_LEVEL_NEED. When the gift can be bought the button buys it, or does nothing once it is
 * owned; otherwise the button closes the page and opens the payment page. Opening registers a
 * payment-success handler, and closing removes it.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIFirstChargePage : UIPage
    {
        #region data

        private const int GIFT_LEVEL_NEED = 1;

        public UIGrid grid;
        public UnityEngine.GameObject m_labelPref;
        public UILabel lbBtn;

        private bool m_isCanBuy = false;
        private bool m_isHaveBuy = false;
        /// <summary>
        /// -1 holds until Init looks the id up. Init and the buy callback overwrite it from
        /// VipManager.
        /// </summary>
        private int m_vipGiftId = -1;

        #endregion data

        #region life circle

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        public override void DoClose()
        {
            base.DoClose();
            Release();
        }

        public override void Close()
        {
            base.Close();
        }

        #endregion life circle

        #region UI

        public void BtnClose()
        {
            Close();
        }

        /// <summary>
        /// Inside the buyable branch, the have-bought check stops a second purchase request for a
        /// gift already owned. The branches match the three labels SetLbBtn picks.
        /// </summary>
        public void BtnGo()
        {
            if (m_isCanBuy)
            {
                if (m_isHaveBuy)
                {
                    return;
                }
                VipManager.Instance.BuyVipGift(m_vipGiftId, OnBuyGiftCallBack, null);
            }
            else
            {
                Close();
                UIPaymentPage.CreatePage();
            }
        }

        private void SetLbBtn()
        {
            if (m_isCanBuy)
            {
                if (m_isHaveBuy)
                {
                    lbBtn.text = LanguageManager.Instance.GetText("activity", "hasReceived");
                }
                else
                {
                    lbBtn.text = LanguageManager.Instance.GetText("activity", "get");
                }
            }
            else
            {
                lbBtn.text = LanguageManager.Instance.GetText("activity", "goNow");
            }
        }

        #endregion UI

        #region private

        void Init()
        {
            // The handler is registered here and removed in Release from DoClose, so it is only
            // held while the page is open.
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);

            SendMsg();

            foreach (var data in DictDataManager.Instance.dictPopWindowReward.Dict)
            {
                Item item = new Item(data.Value.classId, data.Value.objId, 0);
                var icon = IconFact.CreateItemIcon(item, true);
                var lb = UITools.CreatObj(m_labelPref);
                lb.GetComponent<UILabel>().text = data.Value.desc;
                UITools.AddChildSafe(lb.gameObject, icon.gameObject);
                // The label is parented to its icon before the icon joins the grid, so it moves
                // and scales with the icon; a y of -65 puts it under the icon.
                lb.transform.localPosition = new Vector3(0, -65);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                icon.SetShowGoodsTip();
            }

            m_vipGiftId = VipManager.Instance.GetVipGiftId(GIFT_LEVEL_NEED);
            int curVipLevel = VipManager.Instance.CurPlayerVipLevel;
            m_isCanBuy = VipManager.Instance.IsCanBuyVipGift(m_vipGiftId, curVipLevel);
            m_isHaveBuy = VipManager.Instance.IsHaveBuyVipGift(m_vipGiftId);

            SetLbBtn();
        }

        void Release()
        {
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
        }

        void SendMsg()
        {
        }

        //when buy vipGift call llback
        private void OnBuyGiftCallBack(int errorCode, object extraObj, object customObj)
        {
            // On success, extraObj is cast to the list of granted objects. State is recomputed
            // before Close so the label matches the purchase, and then each hero among the grants
            // opens its own get-hero page.
            if (errorCode == 0)
            {
                List<SingleObject> singleObjectList = (List<SingleObject>)extraObj;
                List<Reward> rewardList = Reward.GenrateRewardList(singleObjectList);
                BoxManager.intance.CreatGetRewardPage(rewardList);

                m_vipGiftId = VipManager.Instance.GetVipGiftId(GIFT_LEVEL_NEED);
                int curVipLevel = VipManager.Instance.CurPlayerVipLevel;
                m_isCanBuy = VipManager.Instance.IsCanBuyVipGift(m_vipGiftId, curVipLevel);
                m_isHaveBuy = VipManager.Instance.IsHaveBuyVipGift(m_vipGiftId);
                SetLbBtn();
                Close();

                for (int i = 0; i < singleObjectList.Count; i++)
                {
                    if (singleObjectList[i].classId == (int)DictClassEnum.Hero)
                    {
                        Hero hero = HeroManager.Instance.GetHero(singleObjectList[i].objId);
                        UIGetHeroPage page = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
                        // The third argument is the inverse of isHeroToGoods, so a hero granted as
                        // goods is passed false.
                        page.Init(hero, false, !singleObjectList[i].isHeroToGoods);
                    }
                }
            }
        }

        #endregion private
    }
}
