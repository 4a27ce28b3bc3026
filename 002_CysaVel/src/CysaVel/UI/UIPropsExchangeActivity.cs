/*
 * Fills the props exchange activity panel. Init sets the fixed title and description texts, then
 * reads ActivityManager.PropsExchangeData. It shows the start and end dates and adds one
 * UIPropsExchangeCell per exchange item to the grid. Each cell is anchored left and right to
 * scrollBg, so its width follows the background when the window size changes.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIPropsExchangeActivity : UIBaseActivity
    {
        //标签
        public UILabel lbTimeTitle;
        public UILabel lbTimeContent;
        public UILabel lbIntroductionTitle;
        public UILabel lbIntroductionContent;

        //单个条目
        public GameObject objCellPrefab;

        //绑定grid
        public UIGrid grid;

        //自适应窗口大小变化
        public UnityEngine.Transform scrollBg;

        private void InitTexts()
        {
            lbTimeTitle.text = LanguageManager.Instance.GetText("activity", "timeDuration");
            lbIntroductionTitle.text = LanguageManager.Instance.GetText("activity", "introduction");
            lbIntroductionContent.text = LanguageManager.Instance.GetText("activity", "propsExchangeDesc");
            // The template is shrunk to zero so it stays invisible; LoadCell gives each clone a
            // scale of one.
            objCellPrefab.transform.localScale = Vector3.zero;
        }

        private void DynamicUI(long startTime, long endTime)
        {
            DateTime dtStart = ServerTimerTool.UtcToDateTime(startTime);
            DateTime dtEnd = ServerTimerTool.UtcToDateTime(endTime);
            // Only month and day are shown, filling four placeholders in the order start month,
            // start day, end month, end day.
            lbTimeContent.text = string.Format(LanguageManager.Instance.GetText("activity", "timeDurationContent"), new object[] { dtStart.Month, dtStart.Day, dtEnd.Month, dtEnd.Day });
        }

        private void LoadCell(PB.ExchangeActivityItem cellInfo)
        {
            GameObject obj = UITools.CreatObj(objCellPrefab);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            UIWidget widget = obj.GetComponent<UIWidget>();
            // A clone without a UIWidget is added without anchoring; with one, its anchors update
            // every frame.
            if (null != widget)
            {
                widget.leftAnchor.target = scrollBg;
                widget.rightAnchor.target = scrollBg;
                widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            }
            UITools.AddChildSafe(obj, grid.gameObject);
            UIPropsExchangeCell cell = obj.GetComponent<UIPropsExchangeCell>();
            // Each cell gets its own item entry through UIPropsExchangeCell.Init after it is
            // parented into the grid.
            cell.Init(cellInfo);
        }

        //初始化
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, null);
            InitTexts();
            HandleServerData();
        }

        public override void Release()
        {
            base.Release();
        }

        //处理服务器数据
        private void HandleServerData()
        {
            // With no data, an error is logged and the panel keeps only the fixed texts set
            // earlier.
            if (ActivityManager.Instance.PropsExchangeData == null)
            {
                LogFact.Inst().LogError("The Data from server is null");
                return;
            }
            var super = ActivityManager.Instance.PropsExchangeData;
            DynamicUI(super.startTime, super.endTime);
            // A null item list still leaves the dates shown but adds no cells.
            if (super.itemList != null)
            {
                for (int i = 0; i != super.itemList.Count; ++i)
                {
                    LoadCell(super.itemList[i]);
                }
            }
        }
    }
}
