/*
 * Shows a floating "obtained item" notice during battle. It turns each drop event into one goods
 * or gold row in a grid, then fades the panel out and empties the grid. SetDropItemInfo resets the
 * panel to fully opaque, adds the row and starts a one-shot timer. When the timer fires,
 * StartHideCall turns on the fade flag, and Update lowers the panel alpha frame by frame until the
 * hide time has passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class DropItemPage : UIPage
    {
        /// <summary>
        /// 在开始多少ms时间后开始隐藏
        /// time = second*1000
        /// </summary>
        const int m_startHide = 1000;
        const float m_hideTime = 1f;

        public List<UILabel> m_labels;

        public GameObject m_goodsPrf;

        public GameObject m_goldPrf;

        public UIGrid m_itemGrid;

        public UIScrollView m_itemSclView;

        public UIPanel m_itemPanel;

        private bool m_isFadeOut;

        private float m_hideStartTime;

        private float m_dropTime;

        private int m_timerId;

        public DropItemPage()
        {

        }


        /// <summary>
        /// Call once per drop event. Every call sets the panel back to opaque and starts a new hide
        /// timer, so each new drop restarts the visible period. Rows from earlier drops stay in the
        /// grid until a fade finishes.
        /// </summary>
        public void SetDropItemInfo(Battle_GetDropItem dropItemEvt)
        {
            if (null != m_labels)
            {
                foreach (var lab in m_labels)
                {
                    lab.text = LanguageManager.Instance.GetText("dropItem", "huode");
                }
            }
            Refresh();
            CreateDropItem(dropItemEvt);
            m_timerId = TimerFactory.GetInstance().CreateAndStart(m_startHide, StartHideCall);
        }

        /// <summary>
        /// Hides the two template prefabs so that only the copies made in CreateDropItem are shown.
        /// It also cancels any fade in progress.
        /// </summary>
        private void Refresh()
        {
            gameObject.SetActive(true);
            m_goodsPrf.SetActive(false);
            m_goldPrf.SetActive(false);
            m_isFadeOut = false;
            m_dropTime = 0f;
            SetDropItemAlpha(1f);
        }

        /// <summary>
        /// 回调开始隐藏
        /// </summary>
        private void StartHideCall(string a)
        {
            m_isFadeOut = true;
            m_hideStartTime = Time.time;
            TimerFactory.GetInstance().Stop(m_timerId);
            TimerFactory.GetInstance().Remove(m_timerId);
        }
        private void Update()
        {
            if (m_isFadeOut)
            {
                // The time since the fade began is clamped to m_hideTime once it is reached. This
                // makes the final alpha exactly 0 on the frame that clears the items.
                m_dropTime = Time.time - m_hideStartTime;

                //已经超过隐藏时间，清除掉落物品
                if (m_dropTime >= m_hideTime)
                {
                    m_isFadeOut = false;
                    m_dropTime = m_hideTime;
                    ClearItemInfo();
                }

                // For example, 0.25 s into the fade gives alpha (1 - 0.25) / 1 = 0.75. At or past
                // 1 s the value is clamped, which gives 0.
                float fill = (1 - m_dropTime) / m_hideTime;
                SetDropItemAlpha(fill);
            }
        }

        /// <summary>
        /// 设置掉落物品的透明度
        /// </summary>
        /// <param name="fill">fill的取值必须为0到1：0表示完全透明，1表示不透明</param>
        private void SetDropItemAlpha(float fill)
        {
            m_itemPanel.alpha = fill;
        }

        /// <summary>
        /// The sort mode is set before the child is added, so Reposition orders the rows with
        /// ItemSortByTime. Goods rows use the goods prefab and player-class drops use the gold
        /// prefab.
        /// </summary>
        private void CreateDropItem(Battle_GetDropItem dropItemEvt)
        {
            GameObject obj = null;
            m_itemGrid.sorting = UIGrid.Sorting.Custom;
            m_itemGrid.onCustomSort = ItemSortByTime;

            switch ((DictClassEnum)dropItemEvt.classId)
            {
                case DictClassEnum.Goods:
                    obj = UITools.CreatObj(m_goodsPrf);
                    obj.SetActive(true);
                    obj.GetComponent<DropGoodsItem>().SetGoodsItemInfo(dropItemEvt.objId, dropItemEvt.numVal, dropItemEvt.isEmailSend);
                    break;
                case DictClassEnum.Player:
                    obj = UITools.CreatObj(m_goldPrf);
                    obj.SetActive(true);
                    obj.GetComponent<DropGoldItem>().SetGoldItemInfo(dropItemEvt.objId, dropItemEvt.numVal, dropItemEvt.isEmailSend);
                    break;
            }
            // The suffix is the child count before adding. With two rows already present, the new
            // row becomes "item_2", and ItemSortByTime uses that number as the insertion order.
            obj.name = "item_" + m_itemGrid.GetChildList().Count;

            UITools.AddChild(obj, m_itemGrid.gameObject);
            m_itemGrid.Reposition();
        }

        /// <summary>
        /// 添加掉落物品的时候 对物品进行排序
        /// </summary>
        private int ItemSortByTime(Transform t1, Transform t2)
        {
            // Every grid child must be named "item_<integer>". The number is compared as an
            // integer, so "item_10" sorts after "item_9".
            string[] a = t1.name.Split('_');
            string[] b = t2.name.Split('_');
            int a1 = int.Parse(a[1]);
            int a2 = int.Parse(b[1]);
            if (a1 > a2)
                return 1;
            if (a1 < a2)
                return -1;

            return 0;
        }

        /// <summary>
        /// 清除物品数据
        /// </summary>
        private void ClearItemInfo()
        {
            UITools.CleanParentChlid(m_itemGrid.gameObject);
        }

        /// <summary>
        /// 明确销毁该界面操作
        /// </summary>
        public void Destroy()
        {
            // Removes the timer as well as the object, so a pending StartHideCall cannot run
            // against a destroyed page.
            TimerFactory.GetInstance().Remove(m_timerId);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
