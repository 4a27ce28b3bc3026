/*
 * Keeps a tree of NGUI panels: each object records its parent panel and its child panels, removes
 * itself from the parent's list when destroyed, and can count all descendants recursively.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ChildrenPanelList : MonoBehaviour
    {
        public UIPanel m_parentPanel;
        public List<UIPanel> m_childrenPanels = new List<UIPanel>();

        /// <summary>
        /// The list is cleared, then this object's own UIPanel is taken out of the parent's
        /// ChildrenPanelList, so the parent's count no longer includes it.
        /// </summary>
        void OnDestroy()
        {
            m_childrenPanels.Clear();

            if (m_parentPanel != null)
            {
                ChildrenPanelList childPanels = (m_parentPanel.GetComponent<ChildrenPanelList>());
                if (childPanels != null)
                {
                    childPanels.m_childrenPanels.Remove(CurPanel);
                }
            }
        }

        public UIPanel CurPanel
        {
            get
            {
                return this.GetComponent<UIPanel>();
            }
        }


        //当前面板下的子孙面板节点总数（只包括子节点下有挂载ChildrenPanelList脚本的）
        public int PanelSumCount
        {
            // Each list entry counts once, even a null one, and non-null entries add their own
            // recursive total; e.g. two children where one holds three panels gives 2 + 3 = 5.
            get
            {
                int sum = 0;
                for (int i = 0; i < m_childrenPanels.Count; ++i)
                {
                    sum += 1;
                    if (m_childrenPanels[i] != null)
                    {
                        ChildrenPanelList list = m_childrenPanels[i].GetComponent<ChildrenPanelList>();
                        if (list != null)
                        {
                            sum += list.PanelSumCount;
                        }
                    }
                }
                return sum;
            }
        }
    }
}
