/*
 * Panel for the count activity. Init sets the fixed texts, reads
 * ActivityManager.StatisticalActivitiesData, and writes the start and end month and day into the
 * time label. It then clones objCellPrefab once per item into the grid, and each clone initializes
 * its UIStatisticalActivitiesCell from that item.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIStatisticalActivitiesActivity : UIBaseActivity
    {
        public UILabel          lbTimeTitle;
        public UILabel          lbTimeContent;
        public UILabel          lbIntroductionTitle;
        public UILabel          lbIntroductionContent;

        public GameObject       objCellPrefab;
        public UIGrid           grid;
        public Transform        scrollBg;


        private void InitTexts()
        {
            // The template is scaled to zero so it stays invisible. LoadCell resets each clone to
            // scale one.
            objCellPrefab.transform.localScale = Vector3.zero;
            lbTimeTitle.text            = LanguageManager.Instance.GetText("activity", "timeDuration");
            lbIntroductionTitle.text    = LanguageManager.Instance.GetText("activity", "introduction");
            lbIntroductionContent.text  = LanguageManager.Instance.GetText("activity", "statisticalActivitiesIntroduction");
        }

        private void DynamicUI(long startTime, long endTime)
        {
            System.DateTime startDateTime = ServerTimerTool.UtcToDateTime(startTime);
            System.DateTime endDateTime = ServerTimerTool.UtcToDateTime(endTime);
            // The format string receives, in order: start month, start day, end month, end day.
            lbTimeContent.text = string.Format(LanguageManager.Instance.GetText("activity", "timeDurationContent"), startDateTime.Month, startDateTime.Day, endDateTime.Month, endDateTime.Day);  
        }

        private void LoadCell(ActivityItem cellInfo)
        {
            // Each clone's left and right anchors are tied to scrollBg and updated every frame, so
            // rows follow the scroll background's width.
            GameObject cell = UITools.CreatObj(objCellPrefab);
            cell.transform.localPosition = Vector3.zero;
            cell.transform.localRotation = Quaternion.identity;
            cell.transform.localScale = Vector3.one;
            UIWidget widget = cell.GetComponent<UIWidget>();
            if(null != widget)
            {
                widget.leftAnchor.target = scrollBg;
                widget.rightAnchor.target = scrollBg;
                widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            }
            UITools.AddChildSafe(cell, grid.gameObject);
            UIStatisticalActivitiesCell cellScp = cell.GetComponent<UIStatisticalActivitiesCell>();
            cellScp.Init(cellInfo);
        }

        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            // The netCallBack argument is not forwarded, and base.Init receives null in its place.
            base.Init(type, null);
            
            InitTexts();

            HandleServerData();
        }

        public override void Release()
        {
            base.Release();
        }

        private void HandleServerData()
        {
            StatisticalActivitiesData serverData = ActivityManager.Instance.StatisticalActivitiesData;
            // Null data logs an error and builds no cells, and the time label keeps its previous
            // text.
            if(serverData == null)
            {
                LogFact.Inst().LogError("The Data from server is null");
                return;
            }
            DynamicUI(serverData.startTime,serverData.endTime);
            for(int i = 0; i != serverData.itemList.Count; i++)
            {
                LoadCell(serverData.itemList[i]);
            }
        }
    }
}
