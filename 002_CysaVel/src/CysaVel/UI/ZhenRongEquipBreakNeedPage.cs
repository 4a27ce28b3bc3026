/*
 * Page for picking breakthrough materials, with one row per required unit and at most
 * MAX_SELECT_COUNT picks in total. InitData works on a copy of the caller's selection, builds the
 * rows and shows the selected/limit count. Each row's toggle feeds OnItemToggle, which updates the
 * copy and hides or shows the unticked rows when the limit is reached or left. The OK and cancel
 * buttons hand the working selection back through the callback, with true or false, and close the
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class ZhenRongEquipBreakNeedPage : UIPage
    {
        /// <summary>
        /// selected is true from the OK button and false from close; selectGoods maps goods id to
        /// the ticked count.
        /// </summary>
        public delegate void CallBack(bool selected, Dictionary<int, int> selectGoods);

        public const int MAX_SELECT_COUNT = 4;
        /// <summary>
        /// 选择物品的标签
        /// </summary>
        public UILabel m_selectLabel;

        /// <summary>
        /// 选择数量
        /// </summary>
        public UILabel m_selectNumLabel;

        /// <summary>
        /// 滚动
        /// </summary>
        public UIScrollView m_scrollView;

        public UIGrid m_grid;
        /// <summary>
        /// Working copy of the selection, mapping goods id to ticked count.
        /// </summary>
        private Dictionary<int, int> m_selectGoods;
        /// <summary>
        /// Required goods id to required count, held by reference.
        /// </summary>
        private Dictionary<int, int> m_sumGoods;
        private int m_selectNum;
        private int m_selectMaxNum;

        CallBack m_callBack;

        public UILabel m_btn1;
        public UILabel m_btn2;

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="sumGoods">破策所有需要的物品</param>
        public void InitData(Dictionary<int, int> selectGoods, Dictionary<int, int> sumGoods, CallBack callBack)
        {
            // Copied, so ticks change only this page's dictionary until the callback hands it
            // back.
            m_selectGoods = new Dictionary<int, int>(selectGoods);
            m_sumGoods = sumGoods;

            int maxNum = GetDictNum(m_sumGoods);
            // The limit is the total required count capped at MAX_SELECT_COUNT: requirements {A:2,
            // B:3} sum to 5, so the limit is 4, while {A:1, B:2} gives 3.
            m_selectMaxNum = (maxNum <= MAX_SELECT_COUNT) ? maxNum : MAX_SELECT_COUNT;
            m_callBack = callBack;

            m_selectLabel.text = LanguageManager.Instance.GetText("zhenRong", "breakNeedLb");
            m_btn1.text = LanguageManager.Instance.GetText("common", "OK");
            m_btn2.text = LanguageManager.Instance.GetText("common", "cancel");

            // Must run before GenerateItems, which reads m_selectNum to decide whether unticked
            // rows start hidden.
            RefreshSelectNum();
            GenerateItems();
        }

        public void GenerateItems()
        {
            // Throwaway copy that CheckSelect counts down, so when n of a goods id are selected,
            // the first n rows of that id start ticked.
            Dictionary<int, int> curSelectGoods = new Dictionary<int, int>(m_selectGoods);
            bool unSelectItemState = (m_selectNum >= m_selectMaxNum);

            foreach (var current in m_sumGoods)
            {
                // One row per required unit, at most MAX_SELECT_COUNT rows per goods id; a need of
                // 6 gives 4 rows.
                int maxNum = (current.Value < MAX_SELECT_COUNT) ? current.Value : MAX_SELECT_COUNT;

                for (int i = 0; i < maxNum; i++)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongEquipBreakNeedCell");
                    ZhenRongEquipBreakNeedCell cell = obj.GetComponent<ZhenRongEquipBreakNeedCell>();

                    // Dragging on a row's background scrolls the list.
                    cell.m_Bg.gameObject.AddComponent<UIDragScrollView>();
                    cell.InitData(current.Key, new ZhenRongEquipBreakNeedCell.ClickCallBack(OnItemToggle));
                    if (CheckSelect(curSelectGoods, current.Key))
                    {
                        cell.SetToggleShow(true);
                        cell.ToggleValue = true;
                    }
                    else
                    {
                        cell.ToggleValue = false;
                        // Unticked rows start with their toggle hidden when the limit is already
                        // reached.
                        cell.SetToggleShow(!unSelectItemState);
                    }

                    UITools.AddChild(obj, this.m_grid.gameObject);
                }
            }

            m_grid.enabled = true;
            this.m_grid.Reposition();
            this.m_scrollView.ResetPosition();
        }

        /// <summary>
        /// Returns true and uses up one unit of dict[goodsId] while any remain.
        /// </summary>
        private bool CheckSelect(Dictionary<int, int> dict, int goodsId)
        {
            if (dict.ContainsKey(goodsId) && dict[goodsId] > 0)
            {
                dict[goodsId] -= 1;
                return true;
            }

            return false;
        }

        public void OnItemToggle(int goodsId, bool toggleValue, ZhenRongEquipBreakNeedCell item)
        {
            if (m_selectGoods.ContainsKey(goodsId))
            {
                if (toggleValue)
                {
                    m_selectGoods[goodsId]++;
                }
                else
                {
                    // A count never drops below 0.
                    m_selectGoods[goodsId]--;
                    if (m_selectGoods[goodsId] < 0)
                    {
                        m_selectGoods[goodsId] = 0;
                    }
                }
            }
            else
            {
                // Unticking an id that is not in the dictionary changes nothing.
                if (toggleValue)
                {
                    m_selectGoods.Add(goodsId, 1);
                }
            }

            // Compares the at-limit state before and after the recount. A tick that reaches the
            // limit hides the toggles of all unticked rows, and an untick from the limit shows
            // them again; with a limit of 4, the 4th tick hides them and the next untick brings
            // them back.
            var oldState = (m_selectNum >= m_selectMaxNum);
            RefreshSelectNum();
            var curState = (m_selectNum >= m_selectMaxNum);

            if (toggleValue)
            {
                if (curState)
                {
                    SetUnSelectItemsState(false);
                }
            }
            else
            {
                if (oldState)
                {
                    SetUnSelectItemsState(true);
                }
            }
        }

        private void SetUnSelectItemsState(bool isShow)
        {
            //找到未被选中的条目
            for (int i = 0; i < m_grid.transform.childCount; i++)
            {
                Transform child = m_grid.GetChild(i);
                if (child != null)
                {
                    ZhenRongEquipBreakNeedCell cell = child.gameObject.GetComponent<ZhenRongEquipBreakNeedCell>();
                    if (cell != null)
                    {
                        // Only unticked rows change, so ticked rows stay visible and can still be
                        // unticked.
                        if (cell.ToggleValue == false)
                        {
                            cell.SetToggleShow(isShow);
                        }
                    }
                }
            }
        }

        private void RefreshSelectNum()
        {
            m_selectNum = GetDictNum(m_selectGoods);
            m_selectNumLabel.text = m_selectNum.ToString() + "/" + m_selectMaxNum.ToString();
        }

        public void OnCloseBtn()
        {
            if (m_callBack != null)
            {
                // Cancel still hands back the working copy, flagged false.
                m_callBack(false, m_selectGoods);
            }

            this.Close();
        }

        public void OnSureBtn()
        {
            if (m_callBack != null)
            {
                m_callBack(true, m_selectGoods);
            }

            this.Close();
        }

        private int GetDictNum(Dictionary<int, int> dict)
        {
            // A null dictionary counts as 0.
            if(dict == null)
                return 0;

            int sum = 0;
            foreach (var current in dict)
            {
                sum += current.Value;
            }
            return sum;
        }
    }
}
