/*
 * Renders one growth-plan row: Init shows the level progress, the first reward item with its icon,
 * the extra ruby line and a claim, done or not-met state. Clicking sends a claim for m_cellId. On
 * success the row switches to done, shows the reward page and passes the server's received total
 * to m_CallBack, which UIGrowPlanActivity sets to UpdateCurNum.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel;

namespace CysaVel.UI
{
    public class UIGrowPlanCell : MonoBehaviour
    {
        public UILabel m_topDesLab = null;
        public UILabel m_okLab = null;
        public UILabel m_noLab = null;
        public UIWidget m_anchor = null;
        public UILabel m_des1 = null;
        public UILabel m_des2 = null;
        public UILabel m_des3 = null;
        public UILabel m_notBtnText = null;
        public GameObject m_getBtn = null;
        public UILabel m_getBtnLab = null;
        public GameObject m_okBtn = null;

        int m_cellId;
        /// <summary>
        /// Received total from the last successful claim reply.
        /// </summary>
        int m_curNum;

        public delegate void CallBack(int num);
        public CallBack m_CallBack = null;

        void Start()
        {

        }

        void Update()
        {

        }

        public void Init(ActivityGrowthPlanInfo planInfo, int curLevel, bool isBuy)
        {
            m_cellId = planInfo.growthPlanId;
            m_topDesLab.text = LanguageManager.Instance.GetText("activity", "teamLevel");
            // Progress is written as current/required, into m_noLab while below the required level
            // and into m_okLab once it is reached; level 25 of 30 shows 25/30 in m_noLab.
            if (curLevel < planInfo.needPlayerLevel)
            {
                m_okLab.gameObject.SetActive(false);
                m_noLab.gameObject.SetActive(true);
                m_noLab.text = curLevel + "/" + planInfo.needPlayerLevel;
            }
            else
            {
                m_okLab.gameObject.SetActive(true);
                m_noLab.gameObject.SetActive(false);
                m_okLab.text = curLevel + "/" + planInfo.needPlayerLevel;
            }
            // growPlanItem must hold at least one entry; only the first is used for the icon, the
            // amount and the name.
            List<CysaVel.PB.SelectedItem> itemInfo = planInfo.growPlanItem;
            Reward reward = new Reward(itemInfo[0].classId, itemInfo[0].objId, itemInfo[0].number);
            ItemIcon goodsIcon = IconFact.CreateRewardItemIcon(reward);
            goodsIcon.SetShowGoodsTip();
            m_des1.text = itemInfo[0].number + " " + UICommon.GetItemName(reward);
            m_des2.text = planInfo.growthPlanDescribe;
            // Bought plans show giveRubyNum and unbought ones show the preview showRubyNum, each
            // only when it is above zero; this method never hides m_des3.
            if (isBuy)
            {
                if (planInfo.giveRubyNum > 0)
                {
                    m_des3.gameObject.SetActive(true);
                    m_des3.text = LanguageManager.Instance.GetText("activity", "otherGive") + planInfo.giveRubyNum + UICommon.GetItemName(reward);
                }
            }
            else
            {
                if (planInfo.showRubyNum > 0)
                {
                    m_des3.gameObject.SetActive(true);
                    m_des3.text = LanguageManager.Instance.GetText("activity", "otherGive") + planInfo.showRubyNum + UICommon.GetItemName(reward);
                }
            }

            UITools.AddChildSafeAutoDepth(goodsIcon.gameObject, m_anchor);
            // Button state comes from the server flags, not from curLevel: met and claimed shows
            // done, met and unclaimed shows the claim button, and anything else shows the not-met
            // text.
            if (planInfo.isSatisfy)
            {
                if (planInfo.isReceive)
                {
                    m_getBtn.SetActive(false);
                    m_notBtnText.gameObject.SetActive(false);
                    m_okBtn.SetActive(true);
                }
                else
                {
                    m_getBtn.SetActive(true);
                    m_getBtnLab.text = LanguageManager.Instance.GetText("activity", "get");
                    m_notBtnText.gameObject.SetActive(false);
                    m_okBtn.SetActive(false);
                }
            }
            else
            {
                m_getBtn.SetActive(false);
                m_notBtnText.gameObject.SetActive(true);
                m_notBtnText.text = LanguageManager.Instance.GetText("activity", "dissatisfy");
                m_okBtn.SetActive(false);
            }
        }

        public void OnClickBtn()
        {
            ActivityManager.Instance.GetGrowPlan(4, m_cellId, GetCallBack);
        }
        public void GetCallBack(int errorCode, object extraObj, object customObj)
        {
            // On failure the row and its button stay unchanged, so the claim can be tried again.
            if (errorCode == 0)
            {
                ActivityManager.GrowPlanRewards info = extraObj as ActivityManager.GrowPlanRewards;
                m_curNum = info.hasReceiveValue;
                List<Reward> rewards = new List<Reward>();
                foreach (CysaVel.PB.SingleObject item in info.objList)
                {
                    rewards.Add(new Reward(item.classId, item.objId, item.valNum));
                }
                m_getBtn.SetActive(false);
                m_notBtnText.gameObject.SetActive(false);
                m_okBtn.SetActive(true);

                BoxManager.intance.CreatGetRewardPage(rewards);
                // m_CallBack is optional; without it the row still updates, but the parent's total
                // and red tip do not.
                if (m_CallBack != null)
                {
                    m_CallBack(m_curNum);
                }
            }
        }
    }
}
