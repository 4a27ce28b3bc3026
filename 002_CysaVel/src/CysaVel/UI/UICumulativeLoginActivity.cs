/*
 * Displays the cumulative-login activity from data already cached in ActivityManager: titles, the
 * start and end as month and day, and one cell per reward item cloned from a template. Init passes
 * null to the base instead of the caller's callback and sends no request. If the cache is empty,
 * the page only logs an error.
 */
using System;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UICumulativeLoginActivity : UIBaseActivity
    {
        public UILabel lbTimeTitle;
        public UILabel lbTimeContent;
        public UILabel lbIntroductionTitle;
        public UILabel lbIntroductionContent;

        public GameObject objCellPrefab;
        public UIGrid grid;
        public Transform scrollBg;

        private void InitTexts()
        {
            // The template cell is scaled to zero so it stays invisible; each clone is set back to
            // scale one in LoadCell.
            objCellPrefab.transform.localScale = Vector3.zero;
            lbTimeTitle.text = LanguageManager.Instance.GetText("activity", "timeDuration");
            lbIntroductionTitle.text = LanguageManager.Instance.GetText("activity", "introduction");
            lbIntroductionContent.text = LanguageManager.Instance.GetText("activity", "cumulativeLoginIntroduction");
        }

        private void DynamicUI(long startTime,long endTime)
        {
            DateTime start = ServerTimerTool.UtcToDateTime(startTime);
            DateTime end = ServerTimerTool.UtcToDateTime(endTime);
            // Only month and day are passed, in the order start month, start day, end month, end
            // day, to the localized format.
            lbTimeContent.text = string.Format(LanguageManager.Instance.GetText("activity", "timeDurationContent"), start.Month, start.Day,
                end.Month, end.Day);
        }

        /// <summary>
        /// Clones the template, resets its transform, anchors its left and right edges to scrollBg
        /// and parents it under the grid. UICumulativeLoginCell.Init then fills it.
        /// </summary>
        private void LoadCell(ActivityItem cellInfo)
        {
            GameObject obj = UITools.CreatObj(objCellPrefab);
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
            UITools.AddChildSafe(obj, grid.gameObject);
            UICumulativeLoginCell item = obj.GetComponent<UICumulativeLoginCell>();
            item.Init(cellInfo);
        }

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

        private void HandleServerData()
        {
            if (ActivityManager.Instance.CumulativeLoginData == null)
            {
                LogFact.Inst().LogError("The Data from server is null");
                return;    
            }
            CumulativeLoginData data = ActivityManager.Instance.CumulativeLoginData;
            DynamicUI(data.startTime,data.endTime);
            // A null item list leaves the time text shown and adds no cells.
            if (null != data.itemList)
            {
                for (int i = 0; i != data.itemList.Count; i++)
                {
                    LoadCell(data.itemList[i]);
                }
            }
        }
    }
}
