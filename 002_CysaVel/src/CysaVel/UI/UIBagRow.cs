/*
 * One row of a recycled scroll grid of bag icons. Cell w of row Index shows entry Index*m_colume+w
 * of the page's m_goodsIdList, and slots past the list's end show an empty icon. InitCells creates
 * and positions the icons, choosing a goods icon or a talisman icon by specialId. UpdateCells
 * re-fills the cells already in m_cells with new data when the row shows a different index. Both
 * mark the cell matching the page's m_CurSelectedId and record it as the page's m_curSelectedIcon.
 * Init must supply the page before either runs, since both read from it.
 */
using System;
using UnityEngine;


namespace CysaVel.UI
{
    public class UIBagRow : UIScrollViewLoopRow<BackpackIcon>
    {
        UIBagMainPageLoop m_bagMain;
        BackpackIcon.ClickCallBack m_callback;

        public UIBagRow() { }

        /// <summary>
        /// The page and callback are stored before RefreshRow because the cell builders read them.
        /// m_cells is cleared so the row starts with no cells.
        /// </summary>
        public void Init(int index, UIBagMainPageLoop bagMain, BackpackIcon.ClickCallBack callback = null)
        {
            m_callback = callback;
            m_bagMain = bagMain;
            m_cells.Clear();
            RefreshRow(index);
        }

        protected override void InitCells()
        {
            Vector3 localPos = RowPosStart;

            for (int w = 0; w < m_colume; w++)
            {
                // Flat list index of this slot, e.g. m_colume 5, Index 2, w 3 gives entry 13.
                int tIndex = Index * m_colume + w;
                BackpackIcon backIcon = null;

                if (tIndex < m_bagMain.m_goodsIdList.Count)
                {
                    // specialId 0 marks a plain goods entry; any other value is looked up as a
                    // talisman.
                    if (m_bagMain.m_goodsIdList[tIndex].specialId == 0)
                    {
                        backIcon = IconFact.CreateBackpackIcon(m_bagMain.m_goodsIdList[tIndex].goodsId, m_callback);
                    }
                    else
                    {
                        backIcon = IconFact.CreateBagTalismanIcon(TalismanManager.Instance.GetTalismanInfo(m_bagMain.m_goodsIdList[tIndex].specialId), m_callback);
                    }
                    backIcon.SpecialId = m_bagMain.m_goodsIdList[tIndex].specialId;
                    // A cell is selected only when both goodsId and specialId match the page's
                    // current selection.
                    if (m_bagMain.m_goodsIdList[tIndex].goodsId == m_bagMain.m_CurSelectedId.goodsId &&
                        m_bagMain.m_goodsIdList[tIndex].specialId == m_bagMain.m_CurSelectedId.specialId)
                    {
                        backIcon.IsSelected = true;
                        m_bagMain.m_curSelectedIcon = backIcon;
                    }
                }
                else
                {
                    backIcon = IconFact.CreateEmptyBackpackIcon();
                }
                if (backIcon == null)
                {
                    // A null icon is skipped without advancing localPos, so the next icon takes
                    // this slot's position and m_cells ends up shorter than m_colume.
                    continue;
                }
                backIcon.AddDragScrollView(m_bagMain.m_ScrollView);
                backIcon.transform.parent = transform;
                backIcon.transform.localPosition = localPos;
                backIcon.transform.localScale = Vector3.one;
                backIcon.SetSize(95, 95);
           
                m_cells.Add(backIcon);
                //累加位置
                localPos = new Vector3(localPos.x + m_itemWidth, 0, 0);
            }
        }

        /// <summary>
        /// Walks the existing cells in slot order, so cell i is refilled from entry
        /// Index*m_colume+i.
        /// </summary>
        protected override void UpdateCells()
        {
            for (int i = 0; i < m_cells.Count; ++i)
            {
                int tIndex = Index * m_colume + i;
                int tGoodsId = 0;
                long tSpecialId = 0;
                if (tIndex < m_bagMain.m_goodsIdList.Count)
                {
                    tGoodsId = m_bagMain.m_goodsIdList[tIndex].goodsId;
                    tSpecialId = m_bagMain.m_goodsIdList[tIndex].specialId;
                }
                else
                {
                    // Past the end of the list, goodsId and specialId both become 0, so Init
                    // builds an empty goods cell.
                    tGoodsId = 0;
                    tSpecialId = 0;
                }
                if (tSpecialId == 0)
                {
                    m_cells[i].Init(tGoodsId, true, true, m_callback);
                }
                else
                {
                    m_cells[i].InitTalisman(TalismanManager.Instance.GetTalismanInfo(tSpecialId), m_callback);
                }
                m_cells[i].SpecialId = tSpecialId;
                m_cells[i].SetSize(95, 95, false);
                // Empty cells are never marked selected.
                if (tGoodsId != 0)
                {
                    if (tGoodsId == m_bagMain.m_CurSelectedId.goodsId && tSpecialId == m_bagMain.m_CurSelectedId.specialId)
                    {
                        m_cells[i].IsSelected = true;
                        m_bagMain.m_curSelectedIcon = m_cells[i];
                    }
                }

            }

        }


    }
}
