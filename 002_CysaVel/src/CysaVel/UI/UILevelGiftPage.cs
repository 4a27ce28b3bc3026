/*
 * Shows the level-gift activity panel as a list of reward rows, each with the player's level
 * against a requirement, the reward icons and a claim button or status. Init either uses the data
 * cached on ActivityManager or requests it, and both paths end in HandlerServerData. That method
 * reads the activity end time, puts received entries last, reuses or creates one cell per entry
 * and toggles the red tip. Each cell gets SendMsg as its callback, so a successful claim requests
 * the data again and the whole list is rebuilt the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{

    public class UILevelGiftActivity : UIBaseActivity
    {
        public UILabel labelTitle;
        public UILabel labelTimeDesc;
        public UILabel labelDesc;
        public UIGrid gridCell;
        public Transform scrollBg;

        /// <summary>
        /// Cells indexed by their position in the sorted list; created in Init and set to null in
        /// Release. Cells beyond the current entry count are hidden, not destroyed.
        /// </summary>
        List<UILevelGiftCell> m_cellList;
        /// <summary>
        /// -1 means no end time is known yet, so Update skips the countdown until HandlerServerData
        /// finds a matching activity.
        /// </summary>
        long m_endTime = -1;

        void StaticUI()
        {
            labelTitle.text = LanguageManager.Instance.GetText("activity", "activityTimeTitle");
            labelDesc.text = LanguageManager.Instance.GetText("activity", "activityDescLevelGift");
        }

        void Update()
        {
            if (m_endTime == -1)
            {
                return;
            }
            SetLbTimeDesc();
        }

        public void SetLbTimeDesc()
        {
            labelTimeDesc.text = GetStringCountDown(m_endTime);
        }

        public void SetLbDesc(string str)
        {
            labelDesc.text = str;
        }

        /// <summary>
        /// An index below the cell count reuses that cell and reactivates it, since an earlier
        /// refresh may have hidden it. Otherwise a new prefab is created and appended. This relies
        /// on indices arriving in ascending order, as HandlerServerData sends them. Example: with 3
        /// cells and 5 entries, indices 3 and 4 create cells that land at positions 3 and 4.
        /// </summary>
        public void LoadCell(LevelGiftInfo cellInfo, int index)
        {
            if (index < m_cellList.Count)
            {
                UILevelGiftCell cell = m_cellList[index];
                if (cell != null)
                {
                    cell.gameObject.SetActive(true);
                    cell.Init(cellInfo, SendMsg);
                }
            }
            else
            {
                GameObject go = UITools.CreatObj("UI/Pages/Activity/LevelGift/UILevelGiftCell");

                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                // The child count is taken before the object is added, so names follow creation
                // order: 0, 1, 2 and so on.
                go.name = gridCell.transform.childCount.ToString();

                UIWidget widget = go.GetComponent<UIWidget>();
                if (null != widget)
                {
                    // Anchoring both sides to scrollBg makes each row stretch to the width of the
                    // scroll background, refreshed every update.
                    widget.leftAnchor.target = scrollBg;
                    widget.rightAnchor.target = scrollBg;
                    widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }

                UITools.AddChildSafe(go, gridCell.gameObject);
                UILevelGiftCell cell = go.GetComponent<UILevelGiftCell>();
                m_cellList.Add(cell);
                cell.Init(cellInfo, SendMsg);
            }
            // The grid is enabled and repositioned after every cell, so the layout stays correct
            // whether the cell was reused or newly added.
            gridCell.enabled = true;
            gridCell.Reposition();
        }

        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);

            StaticUI();

            // The list must exist before HandlerServerData runs, because LoadCell and the hide
            // loop both index into it.
            m_cellList = new List<UILevelGiftCell>();
            if (ActivityManager.Instance.LevelGiftData != null)
            {
                LevelGiftData data = ActivityManager.Instance.LevelGiftData;
                HandlerServerData(data);
            }
            else
            {
                // The request is asynchronous; the panel fills in once QueryInfoCallback receives
                // a result.
                ActivityManager.Instance.LevelGiftReq(QueryInfoCallback);
            }
        }

        public override void Release()
        {
            base.Release();
            // Only the list reference is dropped here; the cell objects stay under gridCell.
            if (m_cellList != null)
            {
                m_cellList.Clear();
                m_cellList = null;
            }
        }

        /// <summary>
        /// A nonzero errorCode is ignored entirely, so m_netCallBack is not called on failure.
        /// </summary>
        private void QueryInfoCallback(int errorCode, System.Object extraObj, System.Object customObj)
        {
            if (errorCode == 0)
            {
                LevelGiftData data = extraObj as LevelGiftData;
                HandlerServerData(data);
            }
        }

        private void HandlerServerData(LevelGiftData data)
        {
            if (data != null)
            {
                // Clearing the cache makes the next Init request fresh data instead of reusing
                // this copy.
                ActivityManager.Instance.LevelGiftData = null;

                List<ActivityInfoClient> listInfoClient = ActivityManager.Instance.ActivityListData.activityInfo;
                // If no activity matches m_type, m_endTime keeps its previous value (-1 on first
                // open) and no countdown is shown.
                for (int i = 0; i != listInfoClient.Count; i++)
                {
                    if ((int)m_type == listInfoClient[i].activityType)
                    {
                        m_endTime = listInfoClient[i].end_time;
                        break;
                    }
                }

                // The red tip is shown only when at least one entry is Fulfilled, meaning it can
                // be claimed. If every entry is NotReceived or Received, the tip is hidden.
                bool bTipsHintIsShow = true;

                List<LevelGiftInfo> listInfo = SortInfo(data.levelReward);

                // Surplus cells are hidden when the new list is shorter. Example: with 5 cells and
                // 3 entries, cells 3 and 4 are deactivated.
                if (listInfo.Count < m_cellList.Count)
                {
                    for (int count = listInfo.Count; count < m_cellList.Count; count++)
                    {
                        UILevelGiftCell cell = m_cellList[count];
                        if (cell != null)
                        {
                            cell.gameObject.SetActive(false);
                        }
                    }
                }

                for (int i = 0; i != listInfo.Count; i++)
                {
                    LoadCell(listInfo[i], i);
                    if (listInfo[i].status == (int)RewardStateEnum.Fulfilled)
                    {
                        bTipsHintIsShow = false;
                    }
                }

                if (bTipsHintIsShow)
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
            ActivityManager.Instance.LevelGiftReq(QueryInfoCallback);
        }

        /// <summary>
        /// A stable partition: entries not yet received keep their relative order and come first,
        /// followed by the received ones. Example: [A received, B fulfilled, C not received]
        /// becomes [B, C, A].
        /// </summary>
        private List<LevelGiftInfo> SortInfo(List<LevelGiftInfo> infoList)
        {
            List<LevelGiftInfo> listTmp = new List<LevelGiftInfo>();
            List<LevelGiftInfo> listReceived = new List<LevelGiftInfo>();
            List<LevelGiftInfo> returnInfo = new List<LevelGiftInfo>();
            for (int i = 0; i != infoList.Count; ++i)
            {
                LevelGiftInfo data = infoList[i];
                if (data.status == (int)RewardStateEnum.Received)
                {
                    listReceived.Add(data);
                }
                else
                {
                    listTmp.Add(data);
                }
            }
            returnInfo.AddRange(listTmp);
            returnInfo.AddRange(listReceived);
            return returnInfo;
        }
    }


    /// <summary>
    /// One row of the gift list. It is reused across refreshes, so Init rebuilds all of its visible
    /// state each time.
    /// </summary>
    class UILevelGiftCell : MonoBehaviour
    {
        public UILabel labelDesc;
        public UILabel labelLevel;

        public GameObject objBtn;
        public UILabel labelBtnDesc;

        public UILabel labelDissatisfy;

        public UIGrid grid;

        public GameObject objReceived;

        List<Reward> m_rewardList;
        Void_Void m_sendMsg;

        int m_levelGiftId = -1;
        int m_levelGiftLevel = int.MaxValue;

        /// <summary>
        /// For each known state exactly one of the three indicators is shown: the "dissatisfy"
        /// label, the claim button or the received marker. An unknown status only logs an error and
        /// leaves the previous visibility unchanged.
        /// </summary>
        public void SetBtnStatus(int status)
        {
            switch (status)
            {
                case (int)RewardStateEnum.NotReceived:
                    labelDissatisfy.gameObject.SetActive(true);
                    objBtn.SetActive(false);
                    objReceived.SetActive(false);

                    labelDissatisfy.text = LanguageManager.Instance.GetText("activity", "dissatisfy");
                    break;
                case (int)RewardStateEnum.Fulfilled:
                    labelDissatisfy.gameObject.SetActive(false);
                    objBtn.SetActive(true);
                    objReceived.SetActive(false);

                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "receive");
                    break;
                case (int)RewardStateEnum.Received:
                    labelDissatisfy.gameObject.SetActive(false);
                    objBtn.SetActive(false);
                    objReceived.SetActive(true);

                    labelBtnDesc.text = LanguageManager.Instance.GetText("activity", "hasReceived");

                    break;
                default:
                    LogFact.Inst().LogError("Error!! status is Error");
                    break;
            }
        }

        public void SetLbDesc()
        {
            labelDesc.text = LanguageManager.Instance.GetText("activity", "TeamLevelHasIn");
        }

        public void SetLbLevel(string str)
        {
            // The entry's desc is shown as the requirement. Example: player level 12 with desc
            // "20" gives "12/20".
            labelLevel.text = "" + UserManager.Instance.CurPlayerLevel + "/" + str;
        }

        public void Init(LevelGiftInfo cellInfo, Void_Void handler)
        {
            m_sendMsg = handler;

            m_levelGiftId = cellInfo.id;

            m_rewardList = new List<Reward>();

            SetBtnStatus(cellInfo.status);
            SetLbDesc();
            SetLbLevel(cellInfo.desc);

            // The icon grid is cleared first, so icons from an earlier Init on this reused cell do
            // not build up.
            UITools.CleanParentChlid(grid.gameObject);
            for (int i = 0; i != cellInfo.levelGiftItem.Count; i++)
            {
                LevelGiftItem giftItem = cellInfo.levelGiftItem[i];
                // The rewards are kept so the reward page can list them after a successful claim.
                m_rewardList.Add(new Reward(giftItem.classId,giftItem.objId,giftItem.number));
                Item item = new Item(giftItem.classId, giftItem.objId, giftItem.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }

        public void OnBtnClick()
        {
            // Sends the claim for this row's gift id; the result arrives in OnBtnClickCallBack.
            ActivityManager.Instance.GetLevelGiftReq(m_levelGiftId, OnBtnClickCallBack);
        }

        public void OnBtnClickCallBack(int errorCode, System.Object extraObj, System.Object customObj)
        {
            // On success the row switches to the received state at once, the reward page opens,
            // and then the parent is asked to refetch, which re-sorts the list. On failure the row
            // is left as it was.
            if (errorCode == 0)
            {
                labelDissatisfy.gameObject.SetActive(false);
                objBtn.SetActive(false);
                objReceived.SetActive(true);

                BoxManager.intance.CreatGetRewardPage(m_rewardList);
                m_sendMsg();
            }
        }
    }

}
