/*
 * Fills a popup that lists the ways to gain an item: one row per source text from the item's
 * dictionary entry. Each row is a clone of a template row. The list scrolls only when the rows are
 * taller than the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;


namespace CysaVel.UI
{
    public class UIPropSource : MonoBehaviour
    {

        public UILabel m_title;
        public UIScrollView m_scrollveiwe;
        public UIGrid m_grid;
        public GameObject m_templateInfo;
        
        public void Init(int propId)
        {
            InitText(propId);
            // Each string in the dictionary entry's method list becomes one row, and its text goes
            // to the child named "Source".
            List<string> dic = DictDataManager.Instance.dictPropSource.GetModel(propId).getMethod;
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = (GameObject)GameObject.Instantiate(m_templateInfo, m_templateInfo.transform.position, m_templateInfo.transform.rotation);
                Transform source = go.transform.FindChild("Source");
                if (source != null)
                {
                    UILabel lable = source.GetComponent<UILabel>();
                    if (lable != null)
                    {
                        lable.text = dic[i];
                    }
                }
                UITools.AddChild(go, m_grid.gameObject);
            }
            m_grid.enabled = true;
            m_grid.Reposition();
            // The template is hidden after cloning, so it is not shown as an extra row.
            m_templateInfo.SetActive(false);
            // Scrolling is enabled only when the rows are taller than the panel's view; a row
            // height of 60 with 5 rows gives 300, which scrolls in a 250 view.
            float viewNumber = m_grid.cellHeight * dic.Count;
            UIPanel pan = m_scrollveiwe.GetComponent<UIPanel>();
            if (pan != null)
            {
                bool canDrop = viewNumber > pan.GetViewSize().y ? true : false;
                m_scrollveiwe.enabled = canDrop;
            }
        }
        void InitText(int propId)
        {
            // Only military merit and formation points get a name; for any other item the title is
            // only the "huode" text.
            String str = String.Empty;
            if (PlayerEconomy.PropIdToEconomyId(propId) == (int)EconomyEnum.JunGong)
            {
                str = LanguageManager.Instance.GetText("common", "junGong");
            }
            else if (PlayerEconomy.PropIdToEconomyId(propId) == (int)EconomyEnum.ZhenFaPoint)
            {
                str = LanguageManager.Instance.GetText("common", "zhenFaPoint");
            }
            m_title.text = LanguageManager.Instance.GetText("dropItem", "huode") + str;
        }
    }
}
