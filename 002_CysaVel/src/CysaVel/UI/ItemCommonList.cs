/*
 * Lays out item icons in a UIGrid and shifts the grid so the row sits centered on its parent.
 * Adding items reparents them into the grid, enables it, repositions it and then recenters it.
 * NotCenterGrid undoes that shift.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class ItemCommonList : MonoBehaviour
    {
        public UIGrid m_grid;

        /// <summary>
        /// Moves the grid left by half of the row width minus one cell. For example, 4 children
        /// with cellWidth 100 give a width of 400 and an x of -(400 - 100) / 2 = -150. Every child
        /// transform is counted.
        /// </summary>
        public void ResetPostion()
        {
            int childCount = m_grid.transform.childCount;
            float width = m_grid.cellWidth * childCount;

            m_grid.transform.localPosition = new Vector3(-(width - m_grid.cellWidth) / 2,0,0);
        }

        public void AddItem(ItemIcon icon)
        {
            m_grid.AddChild(icon.transform);
            m_grid.enabled = true;
            // Repositioning and recentering run after the new child is parented, so the child
            // count includes it.
            m_grid.Reposition();

            ResetPostion();
        }

        public void AddItemList(List<ItemIcon> icons)
        {
            foreach (ItemIcon icon in icons)
            {
                m_grid.AddChild(icon.transform);
            }
            m_grid.enabled = true;
            m_grid.Reposition();

            ResetPostion();
        }

        /// <summary>
        /// Changes the cell size and relays out the grid but does not recenter it; call
        /// ResetPostion afterwards to keep the row centered.
        /// </summary>
        public void SetGridSize(float width, float height)
        {
            m_grid.cellWidth = width;
            m_grid.cellHeight = height;
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        /// <summary>
        /// Only children carrying an ItemIcon are resized; other children are skipped.
        /// </summary>
        public void SetItemSize(float x, float y)
        {
            List<Transform> list = m_grid.GetChildList();

            foreach ( Transform t in list)
            {
                ItemIcon icon = t.gameObject.GetComponent<ItemIcon>();
                if (icon)
                {
                    icon.SetSize(x, y);
                }
            }
        }

        public float GetWidth()
        {
            // Cell width times child count; an empty grid gives 0.
            return m_grid.cellWidth * m_grid.transform.childCount;
        }

        public float IconWidth()
        {
            return m_grid.cellWidth;
        }

        public void NotCenterGrid()
        {
            m_grid.transform.localPosition = Vector3.zero;
        }
    }
}
