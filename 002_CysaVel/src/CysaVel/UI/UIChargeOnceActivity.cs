/*
 * Shows the single-recharge activity page: a countdown to the activity's end, the description, the
 * recharged amount, and one UIChargeOnceCell row per gift tier. Init either handles data already
 * cached on ActivityManager or requests it, and both routes go through HandlerServerData. That
 * method drops the cache, looks up the end time, sorts the tiers and fills pooled cells. SendMsg
 * sends the request again; cells call it after a claim and PaymentManager calls it after a
 * payment, and Release removes the payment registration.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIChargeOnceActivity : UIBaseActivity
    {
        public UILabel labelTitle;
        public UILabel labelTimeDesc;
        public UILabel labelDesc;
        public UILabel labelRuby;
        public UIGrid gridCell;
        public Transform scrollBg;

        /// <summary>
        /// Cell pool indexed by row; rows beyond the current tier count are hidden and kept for
        /// later refreshes.
        /// </summary>
        private List<UIChargeOnceCell> m_cellList;
        /// <summary>
        /// Stays -1, and the countdown stays idle, until HandlerServerData finds a matching entry
        /// in the activity list.
        /// </summary>
        private long m_endTime = -1;

        /// <summary>
        /// Refreshes the countdown text every frame once an end time is set.
        /// </summary>
        private void Update()
        {
            if (m_endTime == -1)
            {
                return;
            }
            SetLbTimeDesc();
        }

        private void StaticUI()
        {
            labelTitle.text = LanguageManager.Instance.GetText("activity", "activityTimeTitle");
        }

        public void SetLbTimeDesc()
        {
            labelTimeDesc.text = GetStringCountDown(m_endTime);
        }

        public void SetLbDesc(string str)
        {
            labelDesc.text = str;
        }

        public void SetLbRuby(string str)
        {
            labelRuby.text = str;
        }

        /// <summary>
        /// Row i reuses pooled cell i when it exists, or creates one from the prefab. Appending
        /// keeps the index in step with the list only because rows are loaded in ascending order
        /// from 0.
        /// </summary>
        public void LoadCell(ChargeOneceInfo cellInfo, int index)
        {
            if (index < m_cellList.Count)
            {
                UIChargeOnceCell cell = m_cellList[index];
                if (cell != null)
                {
                    cell.gameObject.SetActive(true);
                    cell.Init(cellInfo, SendMsg);
                }
            }
            else
            {
                GameObject cellObj = UITools.CreatObj("UI/Pages/Activity/ChargeOnce/UIChargeOnceCell");
                cellObj.transform.localPosition = Vector3.zero;
                cellObj.transform.localRotation = Quaternion.identity;
                cellObj.transform.localScale = Vector3.one;

                // Left and right anchors tie each cell's width to scrollBg, recomputed every
                // frame.
                UIWidget widget = cellObj.GetComponent<UIWidget>();
                if (null != widget)
                {
                    widget.leftAnchor.target = scrollBg;
                    widget.rightAnchor.target = scrollBg;
                    widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }
                UITools.AddChildSafe(cellObj, gridCell.gameObject);
                UIChargeOnceCell cell = cellObj.GetComponent<UIChargeOnceCell>();
                m_cellList.Add(cell);
                cell.Init(cellInfo, SendMsg);
            }
        }

        /// <summary>
        /// Registers for payment success first, so a payment made while the page is open reloads
        /// the rows.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            StaticUI();

            m_cellList = new List<UIChargeOnceCell>();
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
            if (ActivityManager.Instance.ChargeOnceData != null)
            {
                ChargeOnceData data = ActivityManager.Instance.ChargeOnceData;
                HandlerServerData(data);
            }
            else
            {
                // With no cached data, the page fills in only when QueryInfoCallback receives a
                // reply.
                ActivityManager.Instance.ChargeOneceReq(type, QueryInfoCallback, null);
            }
        }

        public override void Release()
        {
            base.Release();
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
            if (m_cellList != null)
            {
                m_cellList.Clear();
                m_cellList = null;
            }
        }

        /// <summary>
        /// Only a zero error code leads to HandlerServerData, which is where m_netCallBack is
        /// called.
        /// </summary>
        private void QueryInfoCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ChargeOnceData data = extraObj as ChargeOnceData;
                HandlerServerData(data);
                
            }
        }

        private void HandlerServerData(ChargeOnceData data)
        {
            if (data != null)
            {
                // Drops the cached data so that a later Init sends a new request.
                ActivityManager.Instance.ChargeOnceData = null;
                List<ActivityInfoClient> activityInfos = ActivityManager.Instance.ActivityListData.activityInfo;
                // Takes the end time of the first activity entry whose type equals m_type; if none
                // matches, the previous value stays.
                for (int i = 0; i != activityInfos.Count; ++i)
                {
                    if ((int)m_type == activityInfos[i].activityType)
                    {
                        m_endTime = activityInfos[i].end_time;
                        break;
                    }
                }
                SetLbDesc(data.activityDescribe);
                SetLbRuby(data.hasRechargeValue.ToString());
                List<ChargeOneceInfo> chargeOneceInfos = SortInfo(data.activityRechargeGiftInfo);

                // Example: 4 pooled cells and 2 tiers hide cells 2 and 3; cells 0 and 1 are
                // refilled in the loop below.
                if (chargeOneceInfos.Count < m_cellList.Count)
                {
                    for (int i = chargeOneceInfos.Count; i < m_cellList.Count; i++)
                    {
                        UIChargeOnceCell cell = m_cellList[i];
                        if (cell != null)
                        {
                            cell.gameObject.SetActive(false);
                        }
                    }                 
                }

                // Becomes false when any tier is met but not yet claimed, which shows this
                // activity's red tip on the main page instead of hiding it.
                bool notify = true;

                for (int i = 0; i != chargeOneceInfos.Count; ++i)
                {
                    LoadCell(chargeOneceInfos[i], i);
                    if (chargeOneceInfos[i].isSatisfy && !chargeOneceInfos[i].isReceive)
                    {
                        notify = false;
                    }
                }
                // Enabling the grid and repositioning lay out the rows again after cells were
                // added, shown or hidden.
                gridCell.enabled = true;
                gridCell.Reposition();
                if (notify)
                {
                    UIActivityMainPage.HideRedTip(m_type);
                }
                else
                {
                    UIActivityMainPage.ShowRedTip(m_type);
                }
                if (m_netCallBack != null)
                {
                    m_netCallBack(true);
                }
            }
        }

        private void SendMsg()
        {
            ActivityManager.Instance.ChargeOneceReq(m_type, QueryInfoCallback, null);
        }

        /// <summary>
        /// Moves tiers that are met and claimed to the end and keeps the rest in server order.
        /// Example: X claimed, Y claimable, Z unmet gives Y, Z, X.
        /// </summary>
        private List<ChargeOneceInfo> SortInfo(List<ChargeOneceInfo> infoList)
        {
            List<ChargeOneceInfo> notReceivedList = new List<ChargeOneceInfo>();
            List<ChargeOneceInfo> receivedList = new List<ChargeOneceInfo>();
            List<ChargeOneceInfo> tempList = new List<ChargeOneceInfo>();
            for (int i = 0; i != infoList.Count; ++i)
            {
                ChargeOneceInfo info = infoList[i];
                if (info.isSatisfy && info.isReceive)
                {
                    receivedList.Add(info);
                }
                else
                {
                    notReceivedList.Add(info);
                }
            }
            tempList.AddRange(notReceivedList);
            tempList.AddRange(receivedList);
            return tempList;
        }
    }
}
