/*
 * Shows, for the product whose index comes in the "index" option, the product's selected item
 * followed by every gift in the shared m_giftList, each with a goods tip. OnGetBtn asks the server
 * for the join gift through GetCrowdFundingRandGift. On success, RecvGetGift marks the product's
 * local record as claimed and changes the state label.
 */
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIOneRmbBuyGiftBox : UIPage
    {
        public UILabel m_giftTip;
        public UIGrid m_grid;
        public UILabel m_btnWord;
        public GameObject m_getBtn;
        public UILabel m_getStateLabel;

        private ItemDetail m_productInfo;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        void Init()
        {
            m_giftTip.text = LanguageManager.Instance.GetText("activity", "orbEndGiftTip");
            m_getStateLabel.text = LanguageManager.Instance.GetText("activity", "giftGetTip");
            m_getBtn.SetActive(false);
            // With no index option, no icons are built and m_productInfo stays null, so OnGetBtn
            // only closes the page.
            if (GetOptionValue("index") != string.Empty)
            {
                int index = int.Parse(GetOptionValue("index"));
                m_productInfo = ActivityManager.Instance.OneRmbBuyData.GetProductInfo(index);

                UITools.CleanParentChlid(m_grid.gameObject);
                Reward buyReward = new Reward(m_productInfo.selectedItem.classId, m_productInfo.selectedItem.objId,
                    m_productInfo.selectedItem.number);
                ItemIcon item = IconFact.CreateItemIcon(buyReward, false);
                item.SetShowGoodsTip();
                UITools.AddChildAutoDepth(item.gameObject, m_grid.GetComponent<UIWidget>());
                // The scale is set back to one after the icon is parented into the grid.
                item.transform.localScale = UnityEngine.Vector3.one;
                var giftList = ActivityManager.Instance.OneRmbBuyData.m_giftList;

                for (int i = 0; i < giftList.Count; i++)
                {
                    var gift = IconFact.CreateItemIcon(giftList[i], false);
                    gift.SetShowGoodsTip();
                    UITools.AddChildAutoDepth(gift.gameObject, m_grid.GetComponent<UIWidget>());
                    gift.transform.localScale = UnityEngine.Vector3.one;
                }

                m_grid.Reposition();
            }
        }

        public void OnGetBtn()
        {
            // With no product, or once the activity's end time has passed, the button only closes
            // the page.
            if (m_productInfo == null || ActivityManager.Instance.OneRmbBuyData.m_endTime <= ServerTimerTool.ServerUtcNow)
            {
                Close();
                return;
            }
            ActivityManager.Instance.GetCrowdFundingRandGift(m_productInfo.type, m_productInfo.index, RecvGetGift, null);
        }

        void RecvGetGift(int success, object obj1, object obj2)
        {
            if (success == 0)
            {
                // Setting hasGetJoinReward to 1 updates the shared product record, which
                // UIOneRmbBuyProductCell compares with 0 when deciding whether to show its claim
                // tip.
                m_productInfo.hasGetJoinReward = 1;
                m_getStateLabel.text = LanguageManager.Instance.GetText("activity", "hasReceived");
            }
        }
    }
}
