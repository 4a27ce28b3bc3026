/*
 * One row of the single-recharge page, showing a tier's description, its reward icons and an
 * action button. Init saves the tier's flags, its id and the refresh handler, then rebuilds the
 * icons. Clicking a met, unclaimed tier sends a claim request, and a successful reply shows the
 * reward popup and calls the handler, so the parent page reloads.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    internal class UIChargeOnceCell:MonoBehaviour
    {
        /// <summary>
        /// Sent as the first argument of every claim request from this cell type.
        /// </summary>
        private const int m_activityTypeId = 7;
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
        /// Keeps the button and the received marker exclusive: showing one hides the other.
        /// </summary>
        private void SetBtnShow(bool isShow)
        {
            objReceived.SetActive(!isShow);
            objBtn.SetActive(isShow);
        }

        /// <summary>
        /// Met and claimed hides the button and shows the received marker. Met and unclaimed shows
        /// it with the receive label. Unmet shows it with the charge label.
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

        public void Init(ChargeOneceInfo cellInfo, Void_Void handler)
        {
            m_sendMsg = handler;
            m_rewardList = new List<Reward>();
            m_isSatisfy = cellInfo.isSatisfy;
            m_isReceive = cellInfo.isReceive;
            m_rechargeGiftId = cellInfo.rechargeGiftId;
            SetBtnStatus(cellInfo.isSatisfy, cellInfo.isReceive);
            SetLbDesc(cellInfo.rechargeGiftDescribe);
            // Clears the previous icons, since pooled cells are initialised again on each refresh
            // and would otherwise pile up icons.
            UITools.CleanParentChlid(grid.gameObject);
            for (int i = 0; i != cellInfo.rechargeGiftItem.Count; ++i)
            {
                ChargeOneceItem data = cellInfo.rechargeGiftItem[i];
                // Each item goes both into m_rewardList, shown by the popup after a claim, and
                // into the icon shown in the row.
                m_rewardList.Add(new Reward(data.classId, data.objId,data.number));
                CysaVel.Item item = new CysaVel.Item(data.classId,data.objId, data.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }

        /// <summary>
        /// A met tier that is already claimed does nothing on click.
        /// </summary>
        public void OnBtnClick()
        {
            if (m_isSatisfy)
            {
                if (!m_isReceive)
                {
                    ActivityManager.Instance.GetChargeOneceReq(
                        m_activityTypeId, m_rechargeGiftId, OnBtnClickCallBack, null);
                }
            }
            else
            {
				UIPaymentPage.CreatePage();
            }
        }

        /// <summary>
        /// On success, hides the button at once before the parent's refresh arrives; a non-zero
        /// error code changes nothing.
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
