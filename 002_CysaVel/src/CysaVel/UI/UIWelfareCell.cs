/*
 * One reusable row of the welfare list. The loop scroll view calls RefreshRow with a data
 * position, and the row reads that entry from ActivityManager.WelfareData and redraws the title,
 * reward icon and names, claim count and button state. Claiming sends the entry's own index to
 * ActivityManager, shows the received rewards, then calls the panel's callback so the whole list
 * is requested again.
 */
using CysaVel.PB;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    #region UIWelfareCell

    public class UIWelfareCell : MonoBehaviour, IScrollViewLoopRow
    {
        /// <summary>
        /// Claim button sprites: normal while the reward can be claimed, gray once it has been
        /// claimed.
        /// </summary>
        public const string m_spriteNameBtnNormal = "pu_btn_changtai_huangseda";
        public const string m_spriteNameBtnGray = "pu_btn_huitai";

        public UILabel m_lbCellTitle;
        public UILabel m_lbCellContent;
        public UILabel m_lbRewardTitle;

        public UIWidget m_widgetFirstItem;

        public UILabel m_lbRewardContent;
        public UILabel m_lbRewardTimes;
        public UILabel m_lbBtnStatusName;
        public UILabel m_lbTipNotSatisfied;

        public UISprite m_spBtnStatus;

        /// <summary>
        /// Set by SetCallBack or Init and cleared in OnDestroy; called after a successful claim.
        /// </summary>
        private System.Action m_reqWelfareInfo;

        /// <summary>
        /// Position in WelfareData.itemList that this row shows, exposed as Index for the scroll
        /// loop.
        /// </summary>
        private int m_dataIndex;

        /// <summary>
        /// The shown entry's own index, sent with the claim request; stays -1 until a row has been
        /// drawn.
        /// </summary>
        private int m_index = -1;

        public Vector3 LocalPosition
        {
            get
            {
                return transform.localPosition;
            }
            set
            {
                transform.localPosition = value;
            }
        }

        public int Index
        {
            get
            {
                return m_dataIndex;
            }
        }

        private void StaticUI()
        {
            m_lbRewardTitle.text = LanguageManager.Instance.GetText("activity", "rewardTitle");
        }

        private void DynamicUI(WelfareInfo info)
        {
            // Kept apart from m_dataIndex because the claim request needs the entry's own index,
            // not its list position.
            m_index = info.index;
            m_lbCellTitle.text = info.strTitle;
            m_lbCellContent.text = info.strContent;

            string strFirstItemName = string.Empty;
            // Removes the previous icon so a reused row never keeps the last entry's icon.
            UITools.CleanParentChlid(m_widgetFirstItem.gameObject);
            // Only the first reward gets an icon, but every reward adds name*count to the text.
            // Rewards A×10 and B×2 give "A*10    B*2", with four spaces between entries.
            for (int index = 0; index != info.rewardList.Count; index++)
            {
                SelectedItem item = info.rewardList[index];
                Reward reward = new Reward(item.classId, item.objId, item.number);
                if (0 == index)
                {
                    ItemIcon icon = IconFact.CreateItemIcon(reward, false);
                    UITools.AddChildSafe(icon.gameObject, m_widgetFirstItem.gameObject);
                    icon.SetShowGoodsTip();
                }
                if (string.Empty != strFirstItemName)
                {
                    strFirstItemName = string.Format("{0}    {1}*{2}", strFirstItemName, UICommon.GetItemName(reward), item.number);
                }
                else
                {
                    strFirstItemName = string.Format("{0}{1}*{2}", strFirstItemName, UICommon.GetItemName(reward), item.number);
                }
            }
            m_lbRewardContent.text = strFirstItemName;
            // A limit of 0 or 1 shows nothing; a limit of 3 with 1 claimed shows 1/3.
            m_lbRewardTimes.text = info.iLimitTimes <= 1 ? string.Empty : string.Format("{0}/{1}", info.iHaveReceiveTimes, info.iLimitTimes);
            GameObject objTipNotSatisfied = m_lbTipNotSatisfied.gameObject;
            GameObject objBtnStatus = m_spBtnStatus.gameObject;
            // Both state widgets are hidden first so a reused row keeps nothing from its previous
            // entry; an unknown condition leaves both hidden.
            objBtnStatus.SetActive(false);
            objTipNotSatisfied.SetActive(false);
            switch (info.condition)
            {
                // This value shows the tip label with the "dissatisfy" text and no button.
                case (int)WelfareActivityConditionEnum.SATISFIED_CONDITIONS:
                    {
                        m_lbTipNotSatisfied.text = LanguageManager.Instance.GetText("activity", "dissatisfy");
                        objTipNotSatisfied.SetActive(true);
                    }
                    break;
                // Claimable: the button is visible with the normal sprite.
                case (int)WelfareActivityConditionEnum.HAVE_NOT_RECEIVED:
                    {
                        m_lbBtnStatusName.text = LanguageManager.Instance.GetText("activity", "receive");
                        m_spBtnStatus.spriteName = m_spriteNameBtnNormal;
                        objBtnStatus.SetActive(true);
                    }
                    break;
                // Already claimed: the same button shows the gray sprite and the claimed text.
                case (int)WelfareActivityConditionEnum.HAS_RECEIVED:
                    {
                        m_lbBtnStatusName.text = LanguageManager.Instance.GetText("activity", "hasReceived");
                        m_spBtnStatus.spriteName = m_spriteNameBtnGray;
                        objBtnStatus.SetActive(true);
                    }
                    break;
                default:
                    {
                        LogFact.Inst().LogError(string.Format("info.condition: {0} is error!", info.condition));
                    }
                    break;
            }
        }

        public void BtnGetReward()
        {
            // Sends m_index, so DynamicUI must have drawn this row first.
            ActivityManager.Instance.BtnWelfareReq(m_index,new LogicDelegate(RespBtnGetReward));
        }

        public void Init(WelfareInfo cellInfo, Action action)
        {
            m_reqWelfareInfo = action;
            StaticUI();
            DynamicUI(cellInfo);
        }

        public void Release()
        {
        }


        private void RespBtnGetReward(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // extraObj is expected to hold the list of received items.
                List<SelectedItem> list = extraObj as List<SelectedItem>;
                List<Reward> listWelfare = new List<Reward>();
                for (int index = 0; index != list.Count; index++)
                {
                    SelectedItem item = list[index];
                    listWelfare.Add(new Reward(item.classId, item.objId, item.number));
                }
                BoxManager.intance.CreatGetRewardPage(listWelfare);
                // Starts a fresh welfare request through the owning panel so claim counts and
                // button states update.
                if (null != m_reqWelfareInfo)
                {
                    m_reqWelfareInfo();
                }
            }
        }




        #region IScrollViewLoopRow 成员

        public void RefreshRow(int dataIndex)
        {
            m_dataIndex = dataIndex;
            WelfareData welfareData = ActivityManager.Instance.WelfareData;
            // Rows past the end of the data are hidden rather than drawn, e.g. data index 7 when
            // there are 6 entries.
            if (Index < welfareData.itemList.Count)
            {
                gameObject.SetActive(true);
                DynamicUI(welfareData.itemList[Index]);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        #endregion

        #region 外部接口功能

        public void SetCallBack(Action action)
        {
            this.m_reqWelfareInfo = action;
        }

        #endregion

        void OnDestroy()
        {
            m_reqWelfareInfo = null;
        }

    }

    #endregion
}
