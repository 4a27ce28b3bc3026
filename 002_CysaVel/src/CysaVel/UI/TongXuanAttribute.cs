/*
 * Rebuilds a hero's attribute list with one row object per type among the hero's TongXuan entries.
 * SetTongXuanAtr hides the template, forgets old rows and empties the table, then walks the hero's
 * entries. An entry whose type already has a row updates that row, found by a linear search of
 * m_tongXuanSubAtrList. After each entry the table is laid out again, and the row is shown only if
 * it holds at least one attribute label.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class TongXuanAttribute : MonoBehaviour
    {
        public UITable m_table;

        public UIScrollView m_scrollView;

        /// <summary>
        /// Template row, kept hidden and cloned once for each new type.
        /// </summary>
        public TongXuanSubAtr m_tongXuanSubAtr;

        /// <summary>
        /// Rows created in the current rebuild, at most one per type. It is cleared together with
        /// the table's children, so lookups do not return rows from an earlier hero.
        /// </summary>
        private List<TongXuanSubAtr> m_tongXuanSubAtrList = new List<TongXuanSubAtr>();

        public void SetTongXuanAtr(int heroId)
        {
            m_tongXuanSubAtr.gameObject.SetActive(false);
            m_tongXuanSubAtrList.Clear();
            UITools.CleanParentChlid(m_table.gameObject);
            SetAttributeInfo(heroId);
        }

        private void SetAttributeInfo(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            // An unknown hero leaves the table empty and does not reset the scroll view.
            if (hero == null) return;
            foreach (TongXuan tongXuan in hero.TongXuan.Values)
            {
                SetTongXuanSubAtrInfo(tongXuan);
            }
            m_scrollView.ResetPosition();
        }

        private void SetTongXuanSubAtrInfo(TongXuan tongXuan)
        {
            DictTongxuanTypeEnum tongXuanType = (DictTongxuanTypeEnum)tongXuan.Model.type;
            TongXuanSubAtr tongXuanSubAtr = GetTongXuanSubAtrByType(tongXuanType);
            if (tongXuanSubAtr == null)
            {
                GameObject instanceTongXuanSubAtrObj = UITools.CreatObj(m_tongXuanSubAtr.gameObject);
                if (instanceTongXuanSubAtrObj != null)
                {
                    // The clone is named after the numeric type, so type 3 gives "TongXuanAtr_3".
                    instanceTongXuanSubAtrObj.name = string.Format("{0}{1}", "TongXuanAtr_", (int)tongXuanType);
                    instanceTongXuanSubAtrObj.gameObject.SetActive(true);
                    tongXuanSubAtr = instanceTongXuanSubAtrObj.GetComponent<TongXuanSubAtr>();
                    if (tongXuanSubAtr != null)
                    {
                        tongXuanSubAtr.Init(tongXuanType);
                        tongXuanSubAtr.SetAttribute(tongXuan);
                        m_tongXuanSubAtrList.Add(tongXuanSubAtr);
                    }
                    // The clone is parented even without a TongXuanSubAtr component. It is then
                    // not tracked, so a later entry of the same type makes another clone.
                    UITools.AddChild(instanceTongXuanSubAtrObj, m_table.gameObject);
                }
            }
            else
            {
                tongXuanSubAtr.SetAttribute(tongXuan);
            }
            m_table.repositionNow = true;
            m_table.Reposition();
            CheckActive(tongXuanSubAtr);
        }

        private TongXuanSubAtr GetTongXuanSubAtrByType(DictTongxuanTypeEnum type)
        {
            for (int i = 0; i < m_tongXuanSubAtrList.Count; i++)
            {
                if (m_tongXuanSubAtrList[i].m_tongXuanType == type)
                {
                    return m_tongXuanSubAtrList[i];
                }
            }
            return null;
        }

        private void CheckActive(TongXuanSubAtr tongXuanSubAtr)
        {
            if (tongXuanSubAtr != null)
            {
                // A row whose TongXuanAtrLabList is empty is hidden.
                tongXuanSubAtr.gameObject.SetActive(tongXuanSubAtr.TongXuanAtrLabList.Count > 0);
            }
        }
    }
}
