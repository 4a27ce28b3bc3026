/*
 * One row of the cumulative-recharge page, showing a tier's description, its reward icons and a
 * button whose label and action depend on whether the tier is met and claimed. Init stores the
 * tier's state and the refresh handler from UIChargeAllActivity. OnBtnClick either sends a claim
 * request or opens the payment page. A successful claim shows the reward popup and calls the
 * handler, so the parent reloads every row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    internal class UIChargeAllCell : MonoBehaviour
    {
        /// <summary>
        /// Passed as the first argument of every claim request this cell sends.
        /// </summary>
        private const int m_activityTypeId = 8;
        public UILabel labelDesc;
        public GameObject objBtn;
        public UILabel labelBtnDesc;
        public UILabel labelDissatisfy;
        public UIGrid grid;
        public GameObject objReceived;

        private List<Reward> m_rewardList;
        private int m_rechargeGiftId = -1;
        private bool m_isSatisfy;
        private bool m_isReceive;
        private Void_Void m_sendMsg;

        /// <summary>
        /// The button and the received marker are exclusive: exactly one of them is active.
        /// </summary>
        private void SetBtnShow(bool isShow)
        {
            objReceived.SetActive(!isShow);
            objBtn.SetActive(isShow);
        }

        /// <summary>
        /// Three states. Met and claimed hides the button and shows the received marker. Met but
        /// unclaimed shows a receive button. Unmet shows a charge button. The label text is set
        /// even when the button is hidden.
        /// </summary>
        public void SetBtnStatus(bool isSatisfy, bool isReceive)
        {
            if (isSatisfy)
            {
                if (isReceive)
                {
                    SetBtnShow(false);
                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "hasReceived");
                }
                else
                {
                    SetBtnShow(true);
                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "receive");
                }
            }
            else
            {
                SetBtnShow(true);
                labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "charge");
            }
        }

        public void SetLbDesc(string str)
        {
            labelDesc.text = str;
        }

        public void Init(ChargeAllInfo cellInfo, Void_Void handler)
        {
            m_sendMsg = handler;
            m_rewardList = new List<Reward>();
            m_isSatisfy = cellInfo.isSatisfy;
            m_isReceive = cellInfo.isReceive;
            m_rechargeGiftId = cellInfo.rechargeGiftId;
            SetBtnStatus(cellInfo.isSatisfy, cellInfo.isReceive);
            SetLbDesc(cellInfo.rechargeGiftDescribe);
            // Pooled cells are initialised again on every refresh, so old icons are removed first;
            // otherwise the previous tier's icons would stay in the grid.
            UITools.CleanParentChlid(grid.gameObject);
            for (int i = 0; i != cellInfo.rechargeGiftItem.Count; ++i)
            {
                ChargeAllItem data = cellInfo.rechargeGiftItem[i];
                // The same item data feeds m_rewardList, which the claim popup shows later, and
                // the icon displayed in the row.
                m_rewardList.Add(new Reward(data.classId, data.objId,data.number));
                CysaVel.Item item = new CysaVel.Item(data.classId, data.objId, data.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }

        /// <summary>
        /// A tier that is met and already claimed ignores the click.
        /// </summary>
        public void OnBtnClick()
        {
            if (m_isSatisfy)
            {
                if (!m_isReceive)
                {
                    ActivityManager.Instance.GetChargeAllReq(m_activityTypeId, m_rechargeGiftId, OnBtnClickCallBack, null);
                }
            }
            else
            {
                UIPaymentPage.CreatePage();
                UIPageManager.Instance.OpenPage("Payment/UIPaymentPage",string.Empty,true);
            }
        }

        /// <summary>
        /// A non-zero error code leaves the cell as it was.
        /// </summary>
        public void OnBtnClickCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                SetBtnShow(false);
                BoxManager.intance.CreatGetRewardPage(m_rewardList);
                m_sendMsg();
            }
        }
    }
}
