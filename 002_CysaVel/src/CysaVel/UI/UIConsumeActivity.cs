/*
 * Shows the consume activity: a countdown to its end, the description, the consumed amount and a
 * list of gift-tier cells. Init registers for payment success and requests the data.
 * QueryInfoCallback finds the end time in the activity list, sorts the tiers so that claimed ones
 * come last, reuses or creates cells, hides spare cells and sets the red tip. Release unregisters
 * and drops the cell list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIConsumeActivity : UIBaseActivity
    {
        public UILabel labelTitle;
        public UILabel labelRubyTitle;
        public UILabel labelTimeDesc;
        public UILabel labelDesc;
        public UILabel labelRuby;
		public UIGrid  gridCell;
        public Transform scrollBg;

        /// <summary>
        /// Holds the cells in display order; entry i of the sorted tiers always uses m_cellList[i].
        /// The list grows as needed and is only cleared in Release.
        /// </summary>
        private List<UIConsumeCell> m_cellList;
        /// <summary>
        /// -1 means no end time is known yet, which keeps Update from writing the countdown.
        /// </summary>
        private long m_endTime = -1;

        #region 静态UI

        private void StaticUI()
        {
            labelTitle.text = LanguageManager.Instance.GetText("activity", "activityTimeTitle");
            labelRubyTitle.text = LanguageManager.Instance.GetText("activity", "activityRubyInfoConsume");
        }

        #endregion


        #region 动态UI

        private void SetLbTimeDesc()
        {
            labelTimeDesc.text = GetStringCountDown(m_endTime);
        }

        /// <summary>
        /// Redraws the countdown every frame once QueryInfoCallback has set m_endTime.
        /// </summary>
        private void Update()
        {
            if (m_endTime == -1)
            {
                return;
            }
            SetLbTimeDesc();
        }

        private void SetLbDesc(string str)
        {
            labelDesc.text = str;
        }

        private void SetLbRuby(string str)
        {
            labelRuby .text = str;
        }

        /// <summary>
        /// Reuses the cell at index if one exists and re-activates it, since a shorter earlier
        /// reply may have hidden it. Otherwise it creates a cell from the prefab path, anchors its
        /// left and right edges to scrollBg, parents it under the grid and appends it. Indices must
        /// arrive in order for the appended cell to land at index.
        /// </summary>
        private void LoadCell(ConsumeInfo cellInfo,int index)
        {
            if (index < m_cellList.Count)
            {
                UIConsumeCell item = m_cellList[index];
                if (null != item)
                {
                    item.gameObject.SetActive(true);
                    item.Init(cellInfo,SendMsg);
                }
            }
            else
            {
                GameObject obj = UITools.CreatObj("UI/Pages/Activity/Consume/UIConsumeCell");
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                UIWidget widget = obj.GetComponent<UIWidget>();
                if (null != widget)
                {
                    widget.leftAnchor.target = scrollBg;
                    widget.rightAnchor.target = scrollBg;
                    widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }
                UITools.AddChildSafe(obj, gridCell.gameObject);

                UIConsumeCell item = obj.GetComponent<UIConsumeCell>();
                m_cellList.Add(item);
                item.Init(cellInfo,SendMsg);
            }
            
        }

        #endregion


        #region 刷新...

        /// <summary>
        /// m_cellList must exist before any reply arrives, because QueryInfoCallback and LoadCell
        /// read it.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            StaticUI();
            m_cellList = new List<UIConsumeCell>() ;
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
           
            SendMsg();
            ActivityManager.Instance.ConsumeReq(type, QueryInfoCallback);
        }

        private void QueryInfoCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ConsumeData data = extraObj as ConsumeData;
                // Takes end_time from the first activity whose activityType matches m_type. With
                // no match, m_endTime keeps its old value.
                List<ActivityInfoClient> list = ActivityManager.Instance.ActivityListData.activityInfo;
                for (int i = 0; i != list.Count; i++)
                {
                    if ((int)m_type == list[i].activityType)
                    {
                        m_endTime = list[i].end_time;
                        break;
                    }
                }
                SetLbDesc(data.activityDescribe);
                // Abs drops the sign, so -1200 shows 1200.
                SetLbRuby(Mathf.Abs(data.hasConsumeValue).ToString());
                bool isAllReceived = true;
                List<ConsumeInfo> info = SortInfo(data.activityConsumeGiftInfo);
                // Hides cells past the new count when the list has shrunk; for example, 5 cells
                // and 3 tiers hides cells 3 and 4.
                if (info.Count < m_cellList.Count)
                {
                    for (int i = info.Count; i < m_cellList.Count; i++)
                    {
                        UIConsumeCell item = m_cellList[i];
                        if (null != item)
                        {
                            item.gameObject.SetActive(false); 
                        }
                    }
                }
				for (int i = 0; i != info.Count; i++)
				{
				    LoadCell(info[i], i);
				    // The red tip stays on while any tier is satisfied but not yet received; tiers
				    // that are not satisfied do not count.
				    if (info[i].isSatisfy && (!info[i].isReceive))
				    {
				        isAllReceived = false;
				    }
				}
            	// Enabling the grid and calling Reposition lays out the cells after they were
            	// added or shown again.
            	gridCell.enabled = true;
				gridCell.Reposition();
                if (isAllReceived)
                {
                    UIActivityMainPage.HideRedTip(m_type);
                }
                else
                {
                    UIActivityMainPage.ShowRedTip(m_type);
                }
            }
            // The caller is told on every reply, with true only for error code 0.
            if (m_netCallBack != null)
            {
                m_netCallBack(errorCode == 0);
            }
        }

        /// <summary>
        /// Undoes the payment registration from Init and drops the cell references.
        /// </summary>
        public override void Release()
        {
            base.Release();
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
            if (null != m_cellList)
            {
                m_cellList.Clear();
                m_cellList = null;
            }
        }


        /// <summary>
        /// 已领取的排在最后面
        /// </summary>
        private List<ConsumeInfo> SortInfo(List<ConsumeInfo> infoList)
        {
            // Splits the tiers into two lists and joins them, which keeps the order within each
            // group. For example, A(claimed), B, C(claimed), D becomes B, D, A, C. Only tiers that
            // are both satisfied and received count as claimed.
            List<ConsumeInfo> unclaimedList = new List<ConsumeInfo>();
            List<ConsumeInfo> claimedList = new List<ConsumeInfo>();
            List<ConsumeInfo> sortedList = new List<ConsumeInfo>();
            for (int i = 0; i != infoList.Count; i++)
            {
                ConsumeInfo info = infoList[i];
                //满足条件已领取的
                if (info.isSatisfy && info.isReceive)
                {
                    claimedList.Add(info);
                }
                //满足条件未领取和未满足条件的
                else
                {
                    unclaimedList.Add(info);
                }
            }
            sortedList.AddRange(unclaimedList);
            sortedList.AddRange(claimedList);
            return sortedList;
        }

		/// <summary>
		/// Requests the consume data for this page's type; the reply is handled in
		/// QueryInfoCallback.
		/// </summary>
		private void SendMsg()
		{
			ActivityManager.Instance.ConsumeReq(m_type,QueryInfoCallback);
		}
        #endregion
    }
}
