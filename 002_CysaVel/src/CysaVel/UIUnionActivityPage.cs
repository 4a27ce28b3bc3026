/*
 * Builds the union activity list. For each entry it clones the m_contentObj template under the
 * grid and activates it, and its UIUnionActivityCell fills itself and hooks into the scroll view.
 * The scroll is then reset and the grid laid out; each call appends rows.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel {
    public class UIUnionActivityPage : UIPage {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_contentObj;
        public void Init(List<UnionManager.UnionActivityInfo> info) {
            foreach (UnionManager.UnionActivityInfo unionInfo in info) {
                GameObject obj = Instantiate(m_contentObj);
                UITools.AddChildSafe(obj.gameObject, m_grid.gameObject);
                obj.SetActive(true);
                UIUnionActivityCell cell = obj.GetComponent<UIUnionActivityCell>();
                // A clone without the cell component stays in the grid unfilled.
                if (cell != null) {
                    cell.Init(m_scrollView, unionInfo);
                }
            }
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }
    }
}
