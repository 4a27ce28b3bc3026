/*
 * Shows the crowdfunding activity panel: a horizontal row of UIOneRmbBuyProductCell cards built
 * from ActivityManager.OneRmbBuyData, plus up to two reward-broadcast lines. Init registers
 * PaymentCallback with PaymentManager. After that, each payment update and each card's countdown
 * end asks the server again through OneRmbBuy, and a successful reply rebuilds the whole panel in
 * RefreshActivity. Release unregisters the callback.
 */
using System.Collections;
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIOneRmbBuyActivity : UIBaseActivity
    {
        public UIWidget m_productRoot;
        public GameObject m_productCellPref;
        public UILabel m_title;
        public UIWidget m_broadCastRoot;
        public GameObject m_broadCastPref;

        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            m_title.text = LanguageManager.Instance.GetText("activity", "oneRmbBuyTitle");
            StartCoroutine(RefreshActivity());
            PaymentManager.Instance.RegisterPaymentInfoUpdate(PaymentCallback);
        }

        private void PaymentCallback()
        {
            // PaymentCallback is also handed to every product card as its end callback, so a
            // finished countdown starts a refetch too.
            ActivityManager.Instance.OneRmbBuy(RecvActivityInfo, DictActivityTypeEnum.CROWDFUNDING_ACTIVITY, false);
        }

        private void RecvActivityInfo(int suc, object obj, object obj1)
        {
            if (suc == 0)
            {
                StartCoroutine(RefreshActivity());
            }
        }

        public override void Release()
        {
            // Unregistering stops payment updates from reaching this panel once it is released.
            PaymentManager.Instance.UnRegisterPaymentInfoUpdate(PaymentCallback);
            base.Release();
        }

        void InitBroadCast()
        {
            ActivityManager.CrowdFundingInfo super = ActivityManager.Instance.OneRmbBuyData;
            UITools.CleanParentChlid(m_broadCastRoot.gameObject);
            // Only the first two records get a line; later records are passed over.
            for (int i = 0; i < super.m_rewardRecordList.Count; i++)
            {
                if (i < 2)
                {
                    AddBroadCastCell(super.m_rewardRecordList[i]);
                }

            }
        }

        private void AddBroadCastCell(RewardRecord record)
        {
            // The first line sits at a quarter of the root height. Each later line sits half the
            // root height below the last child. With height 100, the first line is at y 25 and the
            // second at y -25.
            int nextPosY = m_broadCastRoot.height/4;
            if (m_broadCastRoot.transform.childCount > 0)
            {
                nextPosY =
                    (int)
                        (m_broadCastRoot.transform.GetChild(m_broadCastRoot.transform.childCount - 1).transform
                            .localPosition.y - (m_broadCastRoot.height/2));
            }

            Reward reward = new Reward(record.reward.classId, record.reward.objId, record.reward.number);
            GameObject broadCast = UITools.CreatObj(m_broadCastPref);
            broadCast.SetActive(true);
            broadCast.GetComponent<UILabel>().text = string.Format(
                LanguageManager.Instance.GetText("activity", "orbBroadCastContent"),
                record.playerName, record.price,
                UICommon.GetItemName(reward));
            UITools.AddChild(broadCast, m_broadCastRoot.gameObject);

            // Lines start 15 units to the right of the root's left edge.
            broadCast.transform.localPosition = new Vector3(- m_broadCastRoot.width/2 + 15, nextPosY,
                0f);
        }

        IEnumerator RefreshActivity()
        {
            // The loop body runs once, so the coroutine waits for a single end of frame before it
            // reads the data and builds the cards.
            for (int i = 1; i == 1; i++)
            {
                yield return new WaitForEndOfFrame();
            }

            var activityData = ActivityManager.Instance.OneRmbBuyData;
            UITools.CleanParentChlid(m_productRoot.gameObject);

            // Cards are scaled to the root width against 942; a root 471 wide gives a scale of
            // 0.5.
            float scale = m_productRoot.width/942f;
            int posX = 0;
            int posY = -80;
            for (int i = 0; i < activityData.m_itemDetailList.Count; i++)
            {
                GameObject productCell = UITools.CreatObj(m_productCellPref);
                productCell.SetActive(true);
                productCell.GetComponent<UIOneRmbBuyProductCell>()
                    .Init(activityData.m_itemDetailList[i], PaymentCallback);
                UITools.AddChild(productCell, m_productRoot.gameObject);

                productCell.transform.localScale = new Vector3(scale, scale, scale);
                // posX is 0 only for the first card, which is shifted left by half its scaled
                // width; each later card moves right by one scaled width. With width 300 and scale
                // 0.5, the cards sit at x -75, 75 and 225.
                if (posX == 0)
                {
                    posX = -(int)((productCell.GetComponent<UIWidget>().width * scale) / 2f);
                }
                productCell.transform.localPosition = new Vector3(posX, posY, 0);
                posX += (int)(productCell.GetComponent<UIWidget>().width * scale);
            }

            // Broadcast lines are rebuilt after the cards, from the same activity data.
            InitBroadCast();
        }

        public void OnRuleBtn()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=crowdFunding", true);
        }
    }
}
