/*
 * Welfare activity panel that lists the entries of ActivityManager's WelfareData in a looping
 * scroll view. The first draw creates a fixed pool of m_rowAmount rows from a hidden prefab and
 * hands them to the loop; later draws only reset the loop with the new entry count. Each row gets
 * ReqWelfareInfo as its callback, so a claimed reward, like a closed cover page, triggers a new
 * welfare request whose success redraws the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    # region UIWelfareView

    /// <summary>
    /// 福利界面
    /// </summary>
    public class UIWelfareActivity : UIBaseActivity
    {
        //预设列表
        public GameObject m_welfareCellPrefab;
        public UIGrid m_grid;
        public Transform m_scrollBg;
        public UIScrollViewLoop m_scrollLoop;

        /// <summary>
        /// Number of row cells built once and reused by the loop for any entry count.
        /// </summary>
        public int m_rowAmount;

        private List<UIWelfareCell> m_cellList = new List<UIWelfareCell>();
        /// <summary>
        /// Row pool shared with m_scrollLoop; null or empty means the rows have not been built yet.
        /// </summary>
        private List<IScrollViewLoopRow> rowList;

        private void StaticUI()
        {
            // The prefab is only a template and stays hidden; LoadCell switches each clone on.
            m_welfareCellPrefab.SetActive(false);
        }

        public void DynamicUI()
        {
            
        }

        private void LoadCell()
        {
            if (null != m_welfareCellPrefab)
            {
                GameObject objCell = UITools.CreatObj(m_welfareCellPrefab);
                if (null != objCell)
                {
                    objCell.SetActive(true);
                    objCell.transform.localPosition = Vector3.zero;
                    objCell.transform.localRotation = Quaternion.identity;
                    objCell.transform.localScale = Vector3.one;
                    UIWidget widget = objCell.GetComponent<UIWidget>();
                    if (null != widget)
                    {
                        // Stretches each row horizontally to the scroll background and keeps its
                        // anchors updating every frame.
                        widget.leftAnchor.target = m_scrollBg;
                        widget.rightAnchor.target = m_scrollBg;
                        widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                    }
                    // Rows become children of the loop object, not of m_grid.
                    UITools.AddChildSafe(objCell, m_scrollLoop.gameObject);
                    UIWelfareCell cell = objCell.GetComponent<UIWelfareCell>();
                    if(null != cell)
                    {
                        // Lets a row ask this panel for fresh data after a reward is claimed.
                        cell.SetCallBack(new Action (ReqWelfareInfo));
                        // LoadCell is only reached from HandleServerData after rowList has been
                        // created, so the row joins the pool there.
                        if (null != rowList)
                        {
                            rowList.Add(cell);
                        }
                    }
                }
				else
				{
					LogFact.Inst().LogError(String.Format("LoadCell obj is null"));
				}
            }
			else
			{
				LogFact.Inst().LogError(String.Format("m_welfareCellPrefab is null"));
			}
        }

        #region 外部接口功能

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            // The network callback passed in is dropped, because this panel drives its own
            // requests.
            base.Init(type, null);
            StaticUI();
            // Draws at once from the data ActivityManager already holds instead of waiting for a
            // request.
            HandleServerData();
        }


        public override void Release()
        {
            base.Release();
            // After Release both lists are null; a later HandleServerData would rebuild rowList
            // from scratch.
            if (null != m_cellList)
            {
                m_cellList.Clear();
                m_cellList = null;
            }
            if (null != rowList)
            {
                rowList.Clear();
                rowList = null;
            }
        }


        /// <summary>
        /// Requests the data again when a page covering this one closes, so changes made on that
        /// page show up here.
        /// </summary>
        public override void OnCoverPageRemove()
        {
            base.OnCoverPageRemove();
            ReqWelfareInfo();
        }

        #endregion

        #region 内部功能

        private void ReqWelfareInfo()
        {
            ActivityManager.Instance.WelfareReq(new LogicDelegate(RespWelfareInfo));
        }

        private void RespWelfareInfo(int errorCode, object extraObj, object customObj)
        {
            // On an error the rows keep showing the previous data.
            if (errorCode == 0)
            {
                HandleServerData();
            }
        }

        /// <summary>
        /// 将返回数据显示到UI上
        /// </summary>
        private void HandleServerData()
        {
            WelfareData welfareData = ActivityManager.Instance.WelfareData;
            // Example: with m_rowAmount 5 and 12 entries, five rows are built once and the loop
            // maps them over all 12; a later response with 8 entries only calls Reset.
            if (null == rowList || rowList.Count <= 0)
            {
                rowList = new List<IScrollViewLoopRow>();
                for (int index = 0; index < m_rowAmount; index++)
                {
                    LoadCell();
                }
                m_scrollLoop.Init(rowList, welfareData.itemList.Count);
            }
            else
            {
                m_scrollLoop.Reset(welfareData.itemList.Count, false);
            }
        }

        #endregion
    }

    #endregion
}
