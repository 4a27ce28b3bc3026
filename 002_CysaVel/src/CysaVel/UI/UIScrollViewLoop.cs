/*
 * Recycles a fixed set of row objects to show a long list in an NGUI UIScrollView. Init lays the
 * rows out one m_itemHeight apart along the scroll axis with consecutive indices. While the user
 * drags, each Update checks whether the first or last row has left a show area around the origin;
 * if so, it moves that row to the other end and refreshes it with the next or previous index.
 * Indices stay within 0 to RowMaxAmount - 1, and m_rows is re-sorted by Index so its ends hold the
 * extreme rows. A small state machine driven by drag start and stop events limits these checks to
 * the time spent scrolling.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    [RequireComponent(typeof(UIScrollView))]
    public class UIScrollViewLoop : MonoBehaviour
    {
        /// <summary>
        /// INIT lasts until the first Init. REPOSITION resets the scroll for one Update. MOVE runs
        /// the row checks while dragging, and DISMOVE means idle.
        /// </summary>
        enum EScrollViewLoopState
        {
            INIT,
            REPOSITION,
            MOVE,
            DISMOVE,
        }

        [SerializeField]
        UIScrollView m_scroll;

        Transform m_scrollTr;

        private List<IScrollViewLoopRow> m_rows = new List<IScrollViewLoopRow>();
        private EScrollViewLoopState m_loopState;

        /// <summary>
        /// Spacing between rows along the scroll axis, used for horizontal lists as well.
        /// </summary>
        [SerializeField]
        int m_itemHeight;
        /// <summary>
        /// Number of data rows; no row is given an index at or above it.
        /// </summary>
        int m_rowMaxAmount;
        public int RowMaxAmount
        {
            get { return m_rowMaxAmount; }
            set {
                m_rowMaxAmount = value;
                if (m_rowMaxAmount <= 0) {
                    m_rowMaxAmount = 0;//还是设置下最小值，有时候改值影响到后面的逻辑
                }
            }
        }

        /// <summary>
        /// x and y are the thresholds for the first and last rows. Left at zero, it is computed
        /// once in GetShowArea.
        /// </summary>
        [SerializeField] 
        Vector2 m_showArea = Vector2.zero;

        public UIScrollView Scroll
        {
            get
            {
                if (null == m_scroll)
                {
                    m_scroll = GetComponent<UIScrollView>();
                }
                return m_scroll;
            }
        }

        public void Init(List<IScrollViewLoopRow> rowlist, int maxAmount, int startIndex=0)
        {
            m_rows.Clear();
            this.RowMaxAmount = maxAmount;

            Vector3 pos = Vector3.zero;
            if (!m_scrollTr)
            {
                m_scrollTr = Scroll.transform;
            }
          
            // For example, vertical with m_itemHeight 100, three rows and startIndex 0 gives y
            // positions 0, -100 and -200 with indices 0, 1 and 2. A null row is logged but is
            // still added and still takes a slot.
            for (int i = 0; i < rowlist.Count; i++)
            {
                IScrollViewLoopRow row = rowlist[i];

                if (row == null)
                {
                    LogFact.Inst().LogError("Can't get the component \"IScrollViewLoopRow\" from the obj: " + i);
                }
                else
                {
                    row.RefreshRow(i + startIndex);
                    row.LocalPosition = pos;
                }
                m_rows.Add(row);

                if (Scroll.movement == UIScrollView.Movement.Vertical)
                {
                    pos = new Vector3(pos.x, pos.y - m_itemHeight, pos.z);
                }
                else if (Scroll.movement == UIScrollView.Movement.Horizontal)
                {
                    pos = new Vector3(pos.x + m_itemHeight, pos.y, pos.z);
                }
            }

            GetShowArea();
            // Handlers are added only on the first Init, so repeated Init calls don't subscribe
            // twice.
            if (m_loopState == EScrollViewLoopState.INIT)
            {
                Scroll.onDragStarted += () =>
                {
                    if (m_loopState == EScrollViewLoopState.DISMOVE)
                    {
                        m_loopState = EScrollViewLoopState.MOVE;
                    }
                };
                Scroll.onStoppedMoving += () =>
                {
                    if (m_loopState == EScrollViewLoopState.MOVE)
                    {
                        m_loopState = EScrollViewLoopState.DISMOVE;
                    }
                };
            }
            // The next Update resets the scroll position; after that, rows are checked only once a
            // drag starts.
            m_loopState = EScrollViewLoopState.REPOSITION;
        }

        void Update()
        {
            switch (m_loopState)
            {
                case EScrollViewLoopState.INIT:
                    break;
                case EScrollViewLoopState.REPOSITION:
                    Scroll.ResetPosition();
                    m_loopState = EScrollViewLoopState.DISMOVE;
                    break;
                case EScrollViewLoopState.MOVE:
                    CheckRows();
                    break;
                case EScrollViewLoopState.DISMOVE:
                    break;
            }
        }

       
        void GetShowArea()
        {
            if (m_showArea == Vector2.zero)
            {
                // For example, m_itemHeight 100 and 5 rows give a length of 502 and a half of 251,
                // so (251, -251) vertically or (-251, 251) horizontally. The value is kept
                // afterwards, so later Init calls with a different row count don't change it.
                int length = m_itemHeight * m_rows.Count + 2;
                int haflength = Mathf.CeilToInt(length * .5f);
                if (Scroll.movement == UIScrollView.Movement.Vertical)
                {
                    m_showArea = new Vector2(haflength, haflength * -1);
                }
                else if (Scroll.movement == UIScrollView.Movement.Horizontal)
                {
                    m_showArea = new Vector2(haflength * -1, haflength);
                }
            }
        }

        void CheckRows()
        {
            switch (Scroll.movement)
            {
                case UIScrollView.Movement.Horizontal:
                    CheckRowHorizontal();
                    break;
                case UIScrollView.Movement.Vertical:
                    CheckRowVertical();
                    break;
                default:
                    LogFact.Inst().LogError("It dosen't support this movement type: " + Scroll.movement);
                    break;
            }
        }

        void CheckRowVertical()
        {
            if (m_rows != null && m_rows.Count > 0)
            {
                //第一个Item下边Y坐标要小于scroll的上边Y坐标
                if (m_rows[0] != null)
                {
                    var pos = m_rows[0].LocalPosition;
                    // Adds the scroll transform's offset to the row position. For example, with a
                    // threshold of 251 and rows at 0 to -400, scrolling to y 260 puts the first
                    // row at 260, so it moves to -500 and shows the last index plus one.
                    if (pos.y + m_scrollTr.localPosition.y > m_showArea.x)
                    {
                        int index = m_rows[m_rows.Count - 1].Index + 1;

                        // At the end of the data nothing is recycled.
                        if (index >= RowMaxAmount)
                        {
                            return;
                        }

                        m_rows[0].LocalPosition = new Vector3(0f, m_rows[m_rows.Count - 1].LocalPosition.y - m_itemHeight, 0f);
                        m_rows[0].RefreshRow(index);

                        //排个序
                        m_rows.Sort((IScrollViewLoopRow x, IScrollViewLoopRow y) =>
                        {
                            return x.Index - y.Index;
                        });
                        return;
                    }
                }

                //最后一个Item上边Y坐标要大于scroll的下边Y坐标
                if (m_rows[m_rows.Count - 1] != null)
                {
                    var pos = m_rows[m_rows.Count - 1].LocalPosition;
                    if (pos.y + m_scrollTr.localPosition.y < m_showArea.y)
                    {
                        // There is no data before index 0.
                        int index = m_rows[0].Index - 1;

                        if (index < 0)
                        {
                            return;
                        }

                        m_rows[m_rows.Count - 1].LocalPosition = new Vector3(0f, m_rows[0].LocalPosition.y + m_itemHeight, 0f);
                        m_rows[m_rows.Count - 1].RefreshRow(index);

                        //排个序
                        m_rows.Sort((IScrollViewLoopRow x, IScrollViewLoopRow y) =>
                        {
                            return x.Index - y.Index;
                        });
                    }
                }
            }
        }

        void CheckRowHorizontal()
        {
            if (m_rows != null && m_rows.Count > 0)
            {
                if (m_rows[0] != null)
                {
                    var pos = m_rows[0].LocalPosition;

                    // Mirrors the vertical case: scrolling forward lowers x, so the first row is
                    // recycled once it passes below the negative threshold, and it is placed one
                    // step to the right of the last row.
                    if (pos.x + m_scrollTr.localPosition.x < m_showArea.x)
                    {
                        int index = m_rows[m_rows.Count - 1].Index + 1;

                        if (index >= RowMaxAmount)
                        {
                            return;
                        }

                        m_rows[0].LocalPosition = new Vector3(m_rows[m_rows.Count - 1].LocalPosition.x + m_itemHeight, 0f, 0f);
                        m_rows[0].RefreshRow(index);

                        //排个序
                        m_rows.Sort((IScrollViewLoopRow x, IScrollViewLoopRow y) =>
                        {
                            return x.Index - y.Index;
                        });
                        return;
                    }
                }

                if (m_rows[m_rows.Count - 1] != null)
                {
                    var pos = m_rows[m_rows.Count - 1].LocalPosition;
                    if (pos.x + m_scrollTr.localPosition.x > m_showArea.y)
                    {
                        int index = m_rows[0].Index - 1;

                        if (index < 0)
                        {
                            return;
                        }

                        m_rows[m_rows.Count - 1].LocalPosition = new Vector3(m_rows[0].LocalPosition.x - m_itemHeight, 0f, 0f);
                        m_rows[m_rows.Count - 1].RefreshRow(index);

                        //排个序
                        m_rows.Sort((IScrollViewLoopRow x, IScrollViewLoopRow y) =>
                        {
                            return x.Index - y.Index;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Must follow Init. With resetIndex, the rows are laid out again from index 0 and the
        /// scroll position is reset. Without it, the rows keep their indices and only redraw, for
        /// example after the data changed in place.
        /// </summary>
        internal void Reset(int maxAmount,bool resetIndex=true)
        {
            if (m_loopState == EScrollViewLoopState.INIT)
            {
                LogFact.Inst().LogMsg("you need init the scroll before reset");
                return;
            }

            if (m_rows == null || m_rows.Count <= 0)
            {
                this.RowMaxAmount = 0;
                LogFact.Inst().LogMsg("the row is empty");
                return;
            }

            this.RowMaxAmount = maxAmount;
            for (int i = 0; i < m_rows.Count; i++)
            {
                if (resetIndex)
                {
                    m_rows[i].RefreshRow(i);
                    if (Scroll.movement == UIScrollView.Movement.Vertical)
                    {
                        m_rows[i].LocalPosition = new Vector3(0f, -m_itemHeight * i, 0f);
                    }
                    else if (Scroll.movement == UIScrollView.Movement.Horizontal)
                    {
                        m_rows[i].LocalPosition = new Vector3(m_itemHeight * i, 0f, 0f);
                    }
                }
                else
                {
                    m_rows[i].RefreshRow(m_rows[i].Index);
                }
               
            }
            if (resetIndex)
            {
                Scroll.ResetPosition();
            }
            
        }
    }

    /// <summary>
    /// RefreshRow stores the index, then calls InitCells while m_cells is empty and UpdateCells
    /// afterwards. A subclass's InitCells must add to m_cells, or it runs on every refresh.
    /// </summary>
    public abstract class UIScrollViewLoopRow<T> : MonoBehaviour, IScrollViewLoopRow
    {
        public int m_itemWidth;

        /// <summary>
        /// -1 until the first RefreshRow.
        /// </summary>
        protected int m_index = -1;
        public int Index
        {
            get { return m_index; }
        }

        protected List<T> m_cells = new List<T>();

        public int m_colume = 5;//一行包含的列数
        
        protected Vector3 RowPosStart
        {
            get
            {
                // x of the first cell, so that the row is centered: m_itemWidth 100 and 5 columns
                // give -(100 * 2 - 1) = -199.
                return new Vector3(-(m_itemWidth * (m_colume * 0.5f - 0.5f) - 1), 0f, 0f);
            }
        }

        public Vector3 LocalPosition
        {
            get
            {
                return this.transform.localPosition;
            }
            set
            {
                this.transform.localPosition = value;
            }
        }

        public virtual void RefreshRow(int index)
        {
            m_index = index;
            if (m_cells.Count <= 0)
            {
                InitCells();
            }
            else
            {
                UpdateCells();
            }
        }

        protected abstract void InitCells();

        protected abstract void UpdateCells();
    }
}
