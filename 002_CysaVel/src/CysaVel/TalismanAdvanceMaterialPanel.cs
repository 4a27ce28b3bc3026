/*
 * Lists the talismans that can fill one advance material slot and hands the chosen one back
 * through a callback. Init builds the grid from TalismanManager.GetAllAdvancedMaterials and seeds
 * a default choice. A row click stores its talisman in curData; OnPutDownBtn returns curData to
 * the caller, while OnClose discards it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class TalismanAdvanceMaterialPanel : MonoBehaviour
    {
        public GameObject noneTipsObj;
        public GameObject detailsObj;

        public GameObject clone;
        public UIGrid grid;

        public UILabel m_title;
        public UILabel m_btnWord;

        private GameObject lastClickBg;

        private TalismanData curData;
        private Action<TalismanData> callback;
        /// <summary>
        /// 1 for the left slot and 2 for the right, matching the values TalismanAdvance passes.
        /// </summary>
        private int index;

        public void Init(TalismanData curSelectData, TalismanData leftData, TalismanData rightData, int _index, Action<TalismanData> _callback)
        {
            m_title.text = LanguageManager.Instance.GetText("Talisman", "cailiaoxuanze");
            m_btnWord.text = LanguageManager.Instance.GetText("Talisman", "puin");

            index = _index;
            callback = _callback;

            if (curSelectData == null)
            {
                LogFact.Inst().LogError("当前宝物不存在！");
                return;
            }
            // The manager excludes both slots' current picks, so reopening a filled slot does not
            // list the talisman already in it.
            List<TalismanData> materialList = TalismanManager.Instance.GetAllAdvancedMaterials(curSelectData, leftData, rightData);
            noneTipsObj.SetActive(materialList == null || materialList.Count == 0);
            detailsObj.SetActive(materialList != null && materialList.Count > 0);
            //如果没有进阶材料，就返回空
            if (materialList.Count == 0)
            {
                return;
            }
            // Old rows are removed before new ones are cloned, so opening the panel repeatedly
            // does not stack entries.
            UITools.CleanParentChlid(grid.gameObject);

            if (materialList == null || materialList.Count == 0)
            {
                return;
            }
            foreach (var item in materialList)
            {
                //已选择要进阶的
                if (index == 1 && rightData != null && item.talismanId == rightData.talismanId)
                {
                    continue;
                }
                if (index == 2 && leftData != null && item.talismanId == leftData.talismanId)
                {
                    continue;
                }
                //不能把自己当成进阶材料
                if (curData != null && item.talismanId == curSelectData.talismanId)
                {
                    continue;
                }
                //默认选中的是最下面的那个
                if (curData == null)
                {
                    // Seeds the default with the first row built, so pressing the place button
                    // without clicking returns that talisman.
                    curData = item;
                }
                GameObject ga = UITools.CreatObj(clone);
                UITools.AddChild(ga, grid.gameObject);
                ga.SetActive(true);
                AdvanceItem ac = ga.GetComponent<AdvanceItem>();
                if (ac != null)
                {
                    // Each row click overwrites curData, so the last clicked row is what
                    // OnPutDownBtn returns.
                    ac.Init(item, (bg, _data) =>
                    {
                        curData = _data;
                    });
                }
            }
            grid.Reposition();
            grid.repositionNow = true;
        }

        //放置
        public void OnPutDownBtn()
        {
            gameObject.SetActive(false);
            if (callback != null)
            {
                callback(curData);
            }
            // Cleared after the callback so the next Init seeds a fresh default.
            curData = null;

        }

        /// <summary>
        /// Closing without placing leaves the caller's slot untouched, because the callback is
        /// never invoked.
        /// </summary>
        public void OnClose()
        {
            curData = null;
            gameObject.SetActive(false);
        }
    }
}
