/*
 * Shows a page that lists talisman attributes together with a change value. OpenPage opens the
 * page by path and then calls Init. Init creates one UITalismanTagetAtt row per attribute under
 * the grid and passes each the same change and isReduce values. It turns scrolling on only when
 * the rows are taller than the panel's view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITalismanResetBaseAttPage : UIPage
    {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;

        public void Init(List<TalismanAttrValueInfo> atts, float change, bool isReduce)
        {
            for (int i = 0; i < atts.Count; i++)
            {
                GameObject go = UITools.CreatObj("UI/Pages/Talisman/UITalismanTagetAtt");
                if (go != null)
                {
                    UITalismanTagetAtt att = go.GetComponent<UITalismanTagetAtt>();
                    if (att != null)
                    {
                        att.Init(atts[i], change, isReduce);
                    }
                }
                UITools.AddChild(go, m_grid.gameObject);
            }
            m_grid.enabled = true;
            m_grid.Reposition();
            // Total height is taken as cellHeight times the child count. For example, 6 rows of 40
            // make 240, so a view 200 high enables scrolling and one 300 high disables it.
            if (m_scrollView.GetComponent<UIPanel>().GetViewSize().y < m_grid.cellHeight * m_grid.transform.childCount)
            {
                m_scrollView.enabled = true;
            }
            else
            {
                m_scrollView.enabled = false;
            }
        }

        public static void OpenPage(List<TalismanAttrValueInfo> atts, float change, bool isReduce)
        {
            // Init runs only when a page is returned.
            UIPage go = UIPageManager.Instance.OpenPage("Talisman/UITalismanResetBaseAttPage", string.Empty, true);
            if (go != null)
            {
                UITalismanResetBaseAttPage resetPage = go.GetComponent<UITalismanResetBaseAttPage>();
                resetPage.Init(atts, change, isReduce);
            }
        }
    }
}
