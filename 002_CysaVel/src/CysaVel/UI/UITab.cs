/*
 * Tab bar over a list of UITabCell, where tabs are identified by UITabCell.index rather than list
 * position. Init binds each toggle's click to OnTab, groups the toggles and can pick a start tab.
 * Every switch first asks the TabChange callback. Only a true answer changes m_curIndex and
 * updates the selected and unselected state objects. Otherwise the previously current toggle is
 * turned back on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITab : MonoBehaviour
    {
        public List<UITabCell> m_tabs;//子tab
        public bool m_openSameChange = false;//打开相同tab时是否还进行刷新
        public bool m_initAutoSelectOpen = true;//初始化的时候自动打开一个功能，优先打开改变的
        /// <summary>
        /// -1 means no tab is current; it stays -1 when the callback rejects every tab.
        /// </summary>
        private int m_curIndex = -1;
        TabChange m_callBack = null;

        /// <summary>
        /// Return true to accept switching to index, false to refuse.
        /// </summary>
        public delegate bool TabChange(int index);

        /// <summary>
        /// An index of -1 skips the initial selection and returns the current value unchanged.
        /// </summary>
        public int Init(int index, TabChange tabChange)
        {
            m_callBack = tabChange;

            InitTabs();
            if (index != -1)
            {
                InitChangeTab(index);
            }
            return m_curIndex;
        }

        /// <summary>
        /// Without a callback, every switch is refused, so no tab can become current.
        /// </summary>
        public bool OnTabChange(int index)
        {
            if (m_callBack != null)
            {
                return m_callBack(index);
            }
            return false;
        }

        public int CurIndex
        {
            get { return m_curIndex; }
            set { m_curIndex = value; }
        }

        private void InitTabs()
        {
            foreach (UITabCell tab in m_tabs)
            {
                UIEventListener.Get(tab.toggle.gameObject).onClick += OnTab;//绑定事件
                // Uses this object's instance ID as the toggle group, so toggles are exclusive
                // within this bar but independent of other UITab instances.
                tab.toggle.group = gameObject.GetInstanceID();
                tab.toggle.value = false;
            }
        }

        void OnTab(GameObject go)
        {
            UITabCell selTab = go.GetComponent<UITabCell>();
            if (selTab == null) return;

            // Clicking the current tab again does not call the callback unless m_openSameChange is
            // set; instead, its toggle is re-checked.
            if (!m_openSameChange && m_curIndex == selTab.index)
            {
                RestoreChange();
                return;
            }

            bool succ = OnTabChange(selTab.index);
            if (succ)
            {
                m_curIndex = selTab.index;
                SelectIndex(m_curIndex);
            }
            else
            {
                RestoreChange();
            }
        }

        /// <summary>
        /// Programmatic switch through the same path as a click, callback included; an index with
        /// no cell does nothing.
        /// </summary>
        public void OutChangeTab(int index)
        {
            UITabCell cell = TabCell(index);
            if (cell != null)
            {
                OnTab(cell.gameObject);
            }
        }

        /// <summary>
        /// Returns the first cell with a matching index, or null if none matches.
        /// </summary>
        UITabCell TabCell(int index)
        {
            for (int i = 0; i < m_tabs.Count; i++ )
            {
                if (m_tabs[i].index == index)
                    return m_tabs[i];
            }
            return null;
        }

        private void RestoreChange()//功能开启失败后，设置toggle的状态为未选中
        {
            // With m_curIndex at -1, no cell matches and the toggles are left as the click set
            // them.
            UITabCell cell = TabCell(m_curIndex);
            if (cell != null)
            {
                cell.toggle.value = true;
            }
        }

        /// <summary>
        /// Example: with cell indices [0, 1, 2] and index 2, the tabs are tried in the order 2, 0,
        /// 1, and the first one the callback accepts becomes current. If m_initAutoSelectOpen is
        /// false, both lists stay empty and nothing is selected.
        /// </summary>
        private int InitChangeTab(int index)//初始化选中一个开放的功能
        {
            
            // tabPositions runs parallel to indexList and holds list positions, so the accepted
            // tab's toggle can be set by position.
            List<int> tabPositions = new List<int>();
            List<int> indexList = new List<int>();
            if (m_initAutoSelectOpen)
            {
                for (int i = 0; i < m_tabs.Count; i++)
                {
                    if (m_tabs[i].index == index)
                    {
                        tabPositions.Add(i);
                        indexList.Add(m_tabs[i].index);
                    }                  
                }
                for (int i = 0; i < m_tabs.Count; i++)
                {
                    if (m_tabs[i].index != index)
                    {
                        tabPositions.Add(i);
                        indexList.Add(m_tabs[i].index);
                    }
                }
            }

            for (int i = 0; i < indexList.Count; i++)
            {
                bool suc = OnTabChange(indexList[i]);
                if (suc)
                {
                    m_curIndex = indexList[i];
                    m_tabs[tabPositions[i]].toggle.value = true;
                    SelectIndex(indexList[i]);
                    break;
                }
            }

            return m_curIndex;
        }

        /// <summary>
        /// Each cell's selected objects are active only when its index matches. An index matching
        /// no cell, such as -1, shows every cell as unselected.
        /// </summary>
        private void SelectIndex(int index)//更改tab状态
        {
            for (int i = 0; i < m_tabs.Count; i++)
            {
                for (int j = 0; j < m_tabs[i].selectedStateObjs.Length; j++)
                {
                    m_tabs[i].selectedStateObjs[j].SetActive(m_tabs[i].index == index);
                }
                for (int j = 0; j < m_tabs[i].unSelectedStateObjs.Length; j++)
                {
                    m_tabs[i].unSelectedStateObjs[j].SetActive(m_tabs[i].index != index);
                }
            }
        }

        /// <summary>
        /// Logs negative and duplicate indices; with duplicates, TabCell and RestoreChange only
        /// ever reach the first matching cell.
        /// </summary>
        private void CheckTabIndexSame()
        {
            HashSet<int> hashList = new HashSet<int>();
            foreach (UITabCell tab in m_tabs)
            {
                if (tab.index < 0)
                {
                    LogFact.Inst().LogError("in " + gameObject.name + " UITabCell Index < 0 , index = " + tab.index);
                }

                if (hashList.Contains(tab.index))
                {
                    LogFact.Inst().LogError("in "+gameObject.name+" UITabCell Have Same Index = "+tab.index);
                }
                else
                {
                    hashList.Add(tab.index);
                }
            }
        }

        /// <summary>
        /// Sets the current tab and its visuals without calling the callback or changing any
        /// toggle.
        /// </summary>
        public void ResetToIndex(int index)//重置到某个index
        {
            m_curIndex = index;
            SelectIndex(index);
        }
    }

    /// <summary>
    /// One tab: index identifies it to UITab, and its two object arrays are shown or hidden as it
    /// becomes selected or unselected.
    /// </summary>
    public class UITabCell : MonoBehaviour//tab子节点
    {
        public int index;
        public UIToggle toggle;
        public GameObject[] selectedStateObjs;
        public GameObject[] unSelectedStateObjs;
    }
}
