/*
 * Base list view shared by the talisman panels. It fills a scroll grid with one TalismanListModel
 * per talisman, tracks the selection in curClickModel and curClickData, and forwards every
 * selection to the virtual SetTalismanData for subclasses to render. InitTalismanDataList builds
 * this state. It reloads data from TalismanManager, rebuilds modelDataDict, reselects the
 * remembered talisman and scrolls to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{ 
    public class TalismanScrollView : UINetTalisman
    {
        protected TalismanListModel curClickModel;
        protected TalismanData curClickData;
        public GameObject clone;
        public GameObject emptyClone;
        public UIGrid grid;
        public UIScrollView m_scrollView;
        private bool m_isAdvance;

        /// <summary>
        /// Maps a talisman id to its list entry so the subclass hooks can refresh that entry;
        /// replaced by a new dictionary on every list build.
        /// </summary>
        public Dictionary<long, TalismanListModel> modelDataDict = new Dictionary<long, TalismanListModel>();

        protected virtual void SetTalismanData(TalismanData data)
        {
        }


        void InitEmpty()
        {
            GameObject obj = UITools.CreatObj(emptyClone);
            UITools.AddChild(obj, grid.gameObject);
            obj.SetActive(true);
        }

        void OnDisable()
        {
            UITools.CleanParentChlid(grid.gameObject);
        }

        /// <summary>
        /// isAdvance switches both the source list and the remembered selection to the advanced
        /// ones, and is kept in m_isAdvance for InitItem.
        /// </summary>
        protected void InitTalismanDataList(bool isAdvance=false)
        {
            m_isAdvance = isAdvance;
            curClickModel = null;
            curClickData = null;
            List<TalismanData> dataList = null;
            modelDataDict = new Dictionary<long, TalismanListModel>();
            if (isAdvance)
            {
                dataList = TalismanManager.Instance.GetAllAdvancedTalismans();
            }
            else {
                dataList = TalismanManager.Instance.GetAllTalismanInfo(null);
            }
           
            
            clone.SetActive(false);
            if (grid != null)
            {
                UITools.CleanParentChlid(grid.gameObject);
            }
            // Items are named from 11 upward, so cloneNum - 11 is the remembered item's position.
            // For the third item, 13 - 11 = 2, and after a reset the view moves by 2 * 129.
            int cloneNum = 11;
            int index = 0;
            foreach (TalismanData data in dataList)
            {
                if (((TalismanManager.Instance.LastChoseTalismanId == data.talismanId) && !isAdvance)||(isAdvance&&TalismanManager.Instance.LastAdvanceTalismanId==data.talismanId))
                {
                    curClickData = data;
                    index = cloneNum - 11;
                }
                InitItem(data,cloneNum);
                cloneNum++;
            }

            // With nothing remembered, the first talisman is selected, or null for an empty list.
            if (curClickData == null)
            {
                curClickData = dataList.Count <= 0 ? null : dataList[0];
            }

            //如果宝物列表不足四个，则补空
            if (dataList.Count < 4)
            {
                // Pads with empty slots up to four rows: one talisman adds three.
                for (int i = 0; i < 4 - dataList.Count; i++)
                {
                    InitEmpty();
                }
            }

            

            grid.enabled = true;
            this.grid.Reposition();
            grid.repositionNow = true;

            if (dataList.Count > 0)
            {

                m_scrollView.ResetPosition();
                m_scrollView.MoveRelative(new Vector3(0, index * 129, 0));
            }


            // Called even with null so the subclass can show its empty state.
            SetTalismanData(curClickData);
        }

        /// <summary>
        /// A duplicate id keeps its first entry in modelDataDict. The click callback clears the
        /// previous highlight, highlights the clicked entry, stores it as the selection and redraws
        /// the details.
        /// </summary>
        void InitItem(TalismanData data, int nameNum)
        {
            GameObject obj = UITools.CreatObj(clone);
            UITools.AddChild(obj, grid.gameObject);
            obj.name = nameNum.ToString();
            obj.SetActive(true);
            TalismanListModel model = obj.GetComponent<TalismanListModel>();
            if (model != null)
            {
                if (!modelDataDict.ContainsKey(data.talismanId))
                {
                    modelDataDict.Add(data.talismanId, model);
                } 
            

                model.Init(data, new System.Action<TalismanListModel, TalismanData>((TalismanListModel _model, TalismanData _data) =>
                {
                    if (curClickModel != null)
                    {
                        curClickModel.SetClickBgActive(false);
                    }

                    _model.SetClickBgActive(true);

                    curClickModel = _model;
                    curClickData = _data;

                    SetTalismanData(_data);
                }));
            }

            //高级炼制宝物列表
            if (m_isAdvance)
            {
                // The remembered id is highlighted. When none is remembered (0), the first item
                // created is highlighted, because curClickModel was reset to null when the list
                // build began.
                if (data.talismanId == TalismanManager.Instance.LastAdvanceTalismanId || (TalismanManager.Instance.LastAdvanceTalismanId == 0 && curClickModel == null))
                {
                    curClickModel = model;
                    curClickModel.SetClickBgActive(true);
                }
            }
            else//之前宝物
            {
                if (data.talismanId == TalismanManager.Instance.LastChoseTalismanId || (TalismanManager.Instance.LastChoseTalismanId == 0 && curClickModel == null))
                {
                    curClickModel = model;
                    curClickModel.SetClickBgActive(true);
                }
            }
            

            // Passes whether equippedHeroId is positive.
            model.SetUnEquipFlag(data.equippedHeroId>0);
        }

        

    }
}
