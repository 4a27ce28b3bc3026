/*
 * Fills one recycled row of the decompose-and-sale grid with m_colume talisman cells. Items come
 * from the owning page's m_talismanList, picked by row index. Init gives the row its page and
 * click callback, and InitCells builds the cells once. UpdateCells re-feeds the cells when the
 * scroll loop gives the row a new index. It sets each cell's tip from TalismanManager's shared
 * pick list and its highlight from the page's current selection.
 */
using UnityEngine;
using System;

namespace CysaVel.UI
{
    public class UITalismanDecomposeAndSaleRow : UIScrollViewLoopRow<UITalismanDecomposeAndSaleIcon>
    {
        /// <summary>
        /// Set in Init. InitCells and UpdateCells read its list and selection, so Init must run
        /// before the loop shows the row.
        /// </summary>
        private UITalismanDecomposeAndSalePage m_uiTalismanPage;
        private Action<long, bool> m_callback;

        [SerializeField]
        private UITalismanDecomposeAndSaleIcon m_talismanIcon;

        public override void RefreshRow(int index)
        {
            base.RefreshRow(index);
        }

        public void Init(int index, UITalismanDecomposeAndSalePage uiTalismanPage, Action<long, bool> callback)
        {
            gameObject.SetActive(true);
            // Given to each filled cell. Empty cells keep whatever callback they already had.
            m_callback = callback;

            m_uiTalismanPage = uiTalismanPage;
        }

        protected override void InitCells()
        {
            Vector3 pos = RowPosStart;

            var talismanList = m_uiTalismanPage.m_talismanList;
            for (int i = 0; i < m_colume; i++)
            {
                // For example, row 2 with 5 columns covers list indices 10 to 14. Indices past the
                // end of the list become empty cells.
                int talismanIndex = m_index * m_colume + i;
                var talismanIcon = Instantiate(m_talismanIcon);
                if (talismanIndex < talismanList.Count)
                {
                    talismanIcon.Init(talismanList[talismanIndex], m_callback);
                }
                else
                {
                    talismanIcon.Init(null);
                }
                talismanIcon.transform.parent = transform;
                talismanIcon.transform.localPosition = pos;
                talismanIcon.transform.localScale = Vector3.one;

                m_cells.Add(talismanIcon);

                // Each next cell moves right by m_itemWidth. After the first cell, y and z become
                // 0 whatever RowPosStart held.
                pos = new Vector3(pos.x + m_itemWidth, 0, 0);
            }
        }

        protected override void UpdateCells()
        {
            var talismanList = m_uiTalismanPage.m_talismanList;
            for (int i = 0; i < m_colume; i++)
            {
                var talismanIndex = m_index * m_colume + i;
                if (talismanIndex < talismanList.Count)
                {
                    // The cell's Init leaves the icon alone when the id is the same. The tip and
                    // highlight below are still set on every update, because picks and focus
                    // change without the item changing.
                    m_cells[i].Init(talismanList[talismanIndex], m_callback);

                    //选中效果显示

                    if (TalismanManager.Instance.m_talismanDecomposeSelectedIds.Contains(talismanList[talismanIndex].talismanId))
                    {
                        m_cells[i].IsSelected = true;
                    }
                    else
                    {
                        m_cells[i].IsSelected = false;
                    }

                    //表示重点点击效果的显示

                    if (m_uiTalismanPage.m_currentSelection == talismanList[talismanIndex].talismanId)
                    {
                        m_cells[i].SetSelectEffect(true);
                    }
                    else
                    {
                        m_cells[i].SetSelectEffect(false);
                    }
                }
                else
                {
                    // Cells past the end of the list are cleared and unpicked.
                    m_cells[i].Init(null);
                    m_cells[i].IsSelected = false;
                }
            }
        }

    }
}
