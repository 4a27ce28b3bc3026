/*
 * Builds a row of top bar cells. For each requested type it instantiates a cell prefab chosen by
 * the show style, initialises it with that type and parents it under the grid, then lays the grid
 * out.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class TopBar : MonoBehaviour
    {
        public UIGrid m_Grid;

        public enum ShowType
        {
            NORMAL,
            SHOP
        }

        public enum TopType
        {
            MONEY,
            RUBY,
            Power,
            heroOrder,
            UnionCoin,
            Next
        }

        /// <summary>
        /// 初始化通用topbar，需要哪些topbar，传递哪些参数
        /// </summary>
        /// <param name="needTop">需要哪些topbar</param>
        /// <param name="distance">自定义间距</param>
        /// <param name="s">特殊样式</param>
        public void Init(List<TopBar.TopType> needTop, float distance = 20, TopBar.ShowType s = ShowType.NORMAL)
        {
            foreach (TopBar.TopType type in needTop)
            {
                GameObject itemObj = null;
                switch (s)
                {
                    case TopBar.ShowType.NORMAL:
                        itemObj = UITools.CreatObj("UI/Part/UITopBar/TopBarCell");
                        break;
                    case TopBar.ShowType.SHOP:
                        itemObj = UITools.CreatObj("UI/Part/UITopBar/TopBarCellShop");
                        break;
                    default:
                        break;
                }
               
                itemObj.GetComponent<TopBarCell>().Init(type);
                UITools.AddChild(itemObj, this.m_Grid.gameObject);
            }
            // Each column is 170 plus the gap, so the default distance of 20 gives 190-unit cells.
            // Enabling the grid and calling Reposition applies the spacing to the newly added
            // children.
            m_Grid.cellWidth = 170 + distance;
            m_Grid.enabled = true;
            m_Grid.Reposition();
        }
    }
}
