/*
 * Shows the cumulative-recharge activity page: a countdown to the activity's end, the description,
 * the recharged amount, and one UIChargeAllCell row per gift tier. Init uses data cached on
 * ActivityManager or else requests it, and both paths end in HandlerServerData. That method clears
 * the cache, finds the end time in the activity list, sorts the tiers and reuses or creates cells.
 * SendMsg re-requests the data and is given to every cell and registered for payment success, so a
 * claim or a payment refreshes the whole page. Release unregisters it, so each Init needs a
 * matching Release.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIChargeAllActivity : UIBaseActivity
    {
        public UILabel labelTitle;
        public UILabel labelRubyTitle;
        public UILabel labelTimeDesc;
        public UILabel labelDesc;
        public UILabel labelRuby;
        public UIGrid gridCell;
        public Transform scrollBg;

        /// <summary>
        /// Cells are pooled by index and kept across refreshes; surplus cells are hidden, not
        /// destroyed.
        /// </summary>
        private List<UIChargeAllCell> m_cellList;
        /// <summary>
        /// -1 means the end time is not known yet. Update stays idle until HandlerServerData finds
        /// this activity's entry in the activity list.
        /// </summary>
        private long m_endTime = -1;

        /// <summary>
        /// Once the end time is known, rewrites the countdown label on every frame.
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
            labelRubyTitle.text = LanguageManager.Instance.GetText("activity", "activityRubyInfoCharge");
        }

        private void SetLbTimeDesc()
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
        /// Reuses the cell at this index when one exists; otherwise it instantiates the prefab and
        /// appends it. The append puts the new cell at position index only because
        /// HandlerServerData calls this with 0, 1, 2 and so on in order. A null entry at an
        /// existing index is skipped.
        /// </summary>
        public void LoadCell(ChargeAllInfo cellInfo, int index)
        {
            if (index < m_cellList.Count)
            {
                UIChargeAllCell cell = m_cellList[index];
                if (cell != null)
                {
                    cell.gameObject.SetActive(true);
                    cell.Init(cellInfo, SendMsg);
                }
            }
            else
            {
                GameObject cellObj = UITools.CreatObj("UI/Pages/Activity/ChargeAll/UIChargeAllCell");
                cellObj.transform.localPosition = Vector3.zero;
                cellObj.transform.localRotation = Quaternion.identity;
                cellObj.transform.localScale = Vector3.one;
                // Anchoring the left and right edges to scrollBg stretches each cell to the scroll
                // background's width, and the anchors update every frame.
                UIWidget widget = cellObj.GetComponent<UIWidget>();
                if (null != widget)
                {
                    widget.leftAnchor.target = scrollBg;
                    widget.rightAnchor.target = scrollBg;
                    widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }
                UITools.AddChildSafe(cellObj, gridCell.gameObject);
                UIChargeAllCell cell = cellObj.GetComponent<UIChargeAllCell>();
                m_cellList.Add(cell);
                cell.Init(cellInfo, SendMsg);
            }
        }

        /// <summary>
        /// SendMsg is registered before any data arrives, so a payment that completes while the
        /// page is open triggers a refresh.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            StaticUI();

            m_cellList = new List<UIChargeAllCell>();
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
            if (ActivityManager.Instance.ChargeAllData != null)
            {
                ChargeAllData data = ActivityManager.Instance.ChargeAllData;
                HandlerServerData(data);
            }
            else
            {
                // The reply arrives in QueryInfoCallback, which passes success or failure on to
                // m_netCallBack.
                ActivityManager.Instance.ChargeAllReq(type, QueryInfoCallback, null);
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

        private void QueryInfoCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ChargeAllData data = extraObj as ChargeAllData;
                HandlerServerData(data);
            }

            if (m_netCallBack != null)
            {
                m_netCallBack(errorCode == 0);
            }
        }

        private void HandlerServerData(ChargeAllData data)
        {
            if (data != null)
            {
                // Clearing the cache makes the next Init for this page send a fresh request
                // instead of reusing this data.
                ActivityManager.Instance.ChargeAllData = null;
                List<ActivityInfoClient> activityInfos = ActivityManager.Instance.ActivityListData.activityInfo;
                // Only the first activity entry whose type matches m_type sets the end time. With
                // no match, m_endTime keeps its previous value.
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
                // notify stays true unless some tier is satisfied but not yet received. In that
                // case the main page shows the red tip for this type; otherwise it hides it.
                bool notify = true;
                List<ChargeAllInfo> chargeAllInfos = SortInfo(data.activityRechargeGiftInfo);

                // Example: with 5 pooled cells and 3 tiers, cells 3 and 4 are hidden here and
                // cells 0 to 2 are reloaded below.
                if (chargeAllInfos.Count < m_cellList.Count)
                {
                    for (int i = chargeAllInfos.Count; i < m_cellList.Count; i++)
                    {
                        UIChargeAllCell cell = m_cellList[i];
                        if (cell != null)
                        {
                            cell.gameObject.SetActive(false);
                        }
                    }

                }

                for (int i = 0; i != chargeAllInfos.Count; ++i)
                {
                    LoadCell(chargeAllInfos[i], i);
                    if (chargeAllInfos[i].isSatisfy && !chargeAllInfos[i].isReceive)
                    {
                        notify = false;
                    }
                }
                // Lays out the grid again after its children changed.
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
            ActivityManager.Instance.ChargeAllReq(m_type, QueryInfoCallback, null);
        }

        /// <summary>
        /// Stable partition: tiers that are both satisfied and received go to the end, and all
        /// others keep their server order at the front. Example: A claimed, B unmet, C claimable
        /// gives B, C, A.
        /// </summary>
        private List<ChargeAllInfo> SortInfo(List<ChargeAllInfo> infoList)
        {
            List<ChargeAllInfo> notReceivedList = new List<ChargeAllInfo>();
            List<ChargeAllInfo> receivedList = new List<ChargeAllInfo>();
            List<ChargeAllInfo> tempList = new List<ChargeAllInfo>();
            for (int i = 0; i != infoList.Count; ++i)
            {
                ChargeAllInfo info = infoList[i];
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
