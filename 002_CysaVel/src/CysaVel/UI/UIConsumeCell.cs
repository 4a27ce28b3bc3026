/*
 * One gift-tier row of the consume activity. Init copies the tier's satisfied, received and id
 * values, sets the button text and visibility, and rebuilds the reward icons along with a Reward
 * list. OnBtnClick either sends a claim or opens the payment page. A successful claim hides the
 * button and shows those rewards.
 */
using System.Collections.Generic;

using UnityEngine;

namespace CysaVel.UI
{
    class UIConsumeCell : MonoBehaviour
    {
        /// <summary>
        /// Activity type id sent with every claim request from this cell.
        /// </summary>
        private const int m_activityTypeId = 6;
        public UILabel labelDesc;
        public GameObject objBtn;
        public UILabel labelBtnDesc;
        public UILabel labelDissatisfy;
		public UIGrid grid;
        public GameObject objReceived;

        /// <summary>
        /// Filled in Init so that the claim callback can show the rewards it just granted.
        /// </summary>
        private List<Reward> m_rewardList;
        private bool m_isSatisfy;
        private bool m_isReceive;
        private int m_consumeGiftId = -1;
        private Void_Void m_sendMsg;

        #region 动态UI...

        private void SetBtnShow(bool isShow)
        {
            objReceived.SetActive(!isShow);
            objBtn.SetActive(isShow);
        }
        /// <summary>
        /// Satisfied and received hides the button and shows the received marker. Satisfied but not
        /// received shows a receive button. Not satisfied shows a charge button, which OnBtnClick
        /// routes to the payment page.
        /// </summary>
        public void SetBtnStatus(bool isSatisfy, bool isReceive)
        {
            //满足条件
            if (isSatisfy)
            {
                //已领取
                if (isReceive)
                {
                    SetBtnShow(false);
                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "hasReceived");
                }
                //未领取
                else
                {
                    SetBtnShow(true);
                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "receive");
                }
            }
            //不满足条件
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



        #endregion

        #region 刷新...

        /// <summary>
        /// Can run again on a reused cell: the reward list is recreated on each call, and
        /// CleanParentChlid runs on the grid before the new icons are added.
        /// </summary>
        public void Init(ConsumeInfo cellInfo,Void_Void handler)
        {
			m_sendMsg = handler;
            m_rewardList = new List<Reward>();
            m_isSatisfy = cellInfo.isSatisfy;
            m_isReceive = cellInfo.isReceive;
            m_consumeGiftId = cellInfo.consumeGiftId;
            SetBtnStatus(cellInfo.isSatisfy, cellInfo.isReceive);
            SetLbDesc(cellInfo.consumeGiftDescribe);
            UITools.CleanParentChlid(grid.gameObject);
            for (int i = 0; i != cellInfo.rechargeGiftItem.Count; i++)
            {
                ConsumeItem consumeItem = cellInfo.rechargeGiftItem[i];
                m_rewardList.Add(new Reward(consumeItem.classId,consumeItem.objId,consumeItem.number));
                Item item = new Item(consumeItem.classId,consumeItem.objId,consumeItem.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.SetShowGoodsTip();
            }
			grid.enabled = true;
			grid.Reposition();
        }



        /// <summary>
        /// There are three outcomes: satisfied and not received sends a claim, not satisfied opens
        /// payment, and satisfied and received does nothing.
        /// </summary>
        public void OnBtnClick()
        {
            if (m_isSatisfy)
            {
                if (!m_isReceive)
                {
                    ActivityManager.Instance.GetConsumeReq(m_activityTypeId, m_consumeGiftId,
                        OnBtnClickCallBack);
                }

            }
            else
            {
                UIPaymentPage.CreatePage();
            }
        }

        /// <summary>
        /// On success this only hides the button and shows the rewards; the label and the stored
        /// flags keep their values until the next Init.
        /// </summary>
        public void OnBtnClickCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                SetBtnShow(false);
                BoxManager.intance.CreatGetRewardPage(m_rewardList);                   
            }
        }

        #endregion
    }
}
