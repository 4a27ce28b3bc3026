/*
 * Builds a popup that lists one cell per entry of a union activity and titles it by activity id.
 * Init stores the id, sets the title, and then clones the hidden template cell once for each info
 * entry into the grid. Each cell gets RefreshBtn as its callback. When one cell reports a button
 * state, the page passes that state on to the other unlocked cells it tracks.
 */
using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UIUnionActivityPopPage : UIPage
    {

        public UISprite m_title;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_contentObj;
        private int m_activityId;
        private int m_type;
        /// <summary>
        /// Holds only the cells whose activity is unlocked, meaning openLevel is at most
        /// unionLevel; RefreshBtn walks this list.
        /// </summary>
        private List<GameObject> m_list = new List<GameObject>();
      

        public void Init(int id,List<UnionManager.UnionOneActivityInfo> info,int type)
        {
            m_activityId = id;
            SetTitle();
            m_type = type;
            ShowScroll(info,m_type);
        }

        /// <summary>
        /// Ids other than 1, 2 and 3 leave the title sprite unchanged.
        /// </summary>
        private void SetTitle()
        {
            switch(m_activityId)
            {
                case 1:
                    m_title.spriteName = "banghui_img_defend";
                    break;

                case 2:
                    m_title.spriteName = "banghui_img_tiaozhantiangang";
                    break;

                case 3:
                    m_title.spriteName = "banghui_img_tiaozhandisha";
                    break;
            }
        }

        private void ShowScroll(List<UnionManager.UnionOneActivityInfo> info,int type)
        {
            int index = 0; 
            foreach (UnionManager.UnionOneActivityInfo data in info)
            {
                
                    GameObject content = GameObject.Instantiate(m_contentObj);
                    content.SetActive(true);
                    UITools.AddChildSafe(content.gameObject, m_grid.gameObject);
                    // The delegate is set before Init; the cell calls it with its index when its
                    // battle countdown starts and again when it ends.
                    content.GetComponent<UIUnionActivityPopCell>().m_updatePage = new UIUnionActivityPopCell.UpDatePage(RefreshBtn);
                    content.GetComponent<UIUnionActivityPopCell>().Init(m_scrollView,data, m_type, m_activityId,index);
                    if (data.openLevel <= data.unionLevel)
                    {
                        m_list.Add(content);
                    }
                     // index counts every cloned cell, locked or not, and is handed to the cell as
                     // its m_index.
                     index++;
            }
            // The grid is repositioned both at once and on its next update so that the newly added
            // children are laid out.
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }
		

        public void RefreshBtn(int index,bool type)
        {
            for(int i =0; i < m_list.Count;i++)
            {
                if (i != index)
                {
                    m_list[i].GetComponent<UIUnionActivityPopCell>().SetBtnType(type);
                }
            }
        }
       
    }
}
