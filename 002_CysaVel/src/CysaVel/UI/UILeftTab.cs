/*
 * Builds and drives one category column of small title tabs. Init splits the given TitleInfo list
 * into owned and not-owned entries and sorts each by level. It then clones m_smallTabObj once per
 * entry into m_grid and keys each clone by titleId in m_objList. A click on a small tab flows from
 * UISmallTab.m_openTab to ClickSmallTab and out through m_showRight. A click on the column header
 * flows through OnClickTab to m_openTab. SetParentScroll must run before Init, because Init hands
 * m_parentScroll to every small tab.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UILeftTab : MonoBehaviour
    {
        public delegate void OpenTab(int index);
        public delegate void ShowRight(PB.TitleInfo info, bool isWear, bool isActivite);

        public UISprite m_nameOnPic;
        public UISprite m_nameOffPic;
        public UIGrid m_grid;
        public GameObject m_smallTabObj;
        public UIRedTip m_redTip;
        public OpenTab m_openTab;
        public ShowRight m_showRight;
        
        /// <summary>
        /// Tab clones keyed by titleId. The index argument of the Reset methods and m_firstTitleId
        /// must both be keys here.
        /// </summary>
        Dictionary<int, GameObject> m_objList = new Dictionary<int, GameObject>();
        UIScrollView m_parentScroll;
        int m_type;
        /// <summary>
        /// Id of the first tab created, used for auto-selection; it stays -1 until Init creates a
        /// tab.
        /// </summary>
        int m_firstTitleId = -1;

        private List<PB.TitleInfo> m_hadTitleList = new List<PB.TitleInfo>();
        private List<PB.TitleInfo> m_noHaveTitleList = new List<PB.TitleInfo>();

        /// <summary>
        /// Also makes the column itself drag the given scroll view.
        /// </summary>
        public void SetParentScroll(UIScrollView m_scroll)
        {
            m_parentScroll = m_scroll;
            gameObject.AddComponent<UIDragScrollView>().scrollView = m_scroll;
        }

        /// <summary>
        /// 创建左表按钮
        /// </summary>
        public void Init(int type, List<PB.TitleInfo> info)
        {
            
            m_type = type;
            m_firstTitleId = -1;
            // SetTabPic reads m_type, so the type must be stored first. ClearList then destroys
            // the tabs of any earlier Init, so no titleId is added to m_objList twice.
            SetTabPic();
            ClearList();
            if (m_type == 0)
            {
                m_grid.gameObject.SetActive(true);
            }
            List<int> ids = new List<int>();
            if (info != null)
            {
                foreach (PB.TitleInfo data in info)
                {
                    if (data.isHave)
                    {
                        m_hadTitleList.Add(data);
                    }
                    else
                    {
                        m_noHaveTitleList.Add(data);
                    }
                }
            }
            // Both lists are ordered by level, highest first, because the comparer returns 1 when
            // a has the lower level. List.Sort is not stable, so titles that share a level may
            // come out in any order.
            m_hadTitleList.Sort(new Comparison<PB.TitleInfo>(
                           (PB.TitleInfo a, PB.TitleInfo b) =>
                           {
                               if (a.level < b.level)
                                   return 1;
                               else if (a.level > b.level)
                                   return -1;
                               else
                                   return 0;
                           }));
            m_noHaveTitleList.Sort(new Comparison<PB.TitleInfo>(
                          (PB.TitleInfo a, PB.TitleInfo b) =>
                          {
                              if (a.level < b.level)
                                  return 1;
                              else if (a.level > b.level)
                                  return -1;
                              else
                                  return 0;
                          }));
            // Owned tabs are created before not-owned ones. The first id recorded is therefore the
            // highest-level owned title, or the highest-level not-owned title when none is owned.
            // Example: owned levels 2 and 5 and a not-owned level 4 give the order 5, 2, 4, and
            // the level 5 title becomes m_firstTitleId.
            foreach (var data in m_hadTitleList)
            {
                GameObject m_smallTab = GameObject.Instantiate(m_smallTabObj);
                if (m_smallTab != null)
                {
                    ids.Add(data.titleId);
                    m_smallTab.name = data.titleId.ToString();
                    if (m_firstTitleId == -1 )
                    {
                        m_firstTitleId = data.titleId;
                    }
                    m_smallTab.GetComponent<UISmallTab>().m_openTab = this.ClickSmallTab;
                    m_smallTab.GetComponent<UISmallTab>().Init(m_parentScroll, m_type, data);
                    m_smallTab.SetActive(true);
                    UITools.AddChildSafe(m_smallTab.gameObject, m_grid.gameObject);
                    // Dictionary.Add throws if the same titleId appears twice in the input.
                    m_objList.Add(data.titleId, m_smallTab);
                    
                }
            }
            foreach (var data in m_noHaveTitleList)
            {
                GameObject m_smallTab = GameObject.Instantiate(m_smallTabObj);
                if (m_smallTab != null)
                {
                    ids.Add(data.titleId);
                    m_smallTab.name = data.titleId.ToString();
                    if (m_firstTitleId == -1)
                    {
                        m_firstTitleId = data.titleId;
                    }
                    m_smallTab.GetComponent<UISmallTab>().m_openTab = this.ClickSmallTab;
                    m_smallTab.GetComponent<UISmallTab>().Init(m_parentScroll, m_type, data);
                    m_smallTab.SetActive(true);
                    UITools.AddChildSafe(m_smallTab.gameObject, m_grid.gameObject);
                    m_objList.Add(data.titleId, m_smallTab);
                   
                }
            }
            // Only category 0 selects its first tab straight away. The toggle is set and a click
            // is simulated, which reaches m_showRight with that title.
            if (m_type == 0)
            {
                if (m_objList != null && m_objList.Count > 0)
                {
                    m_objList[m_firstTitleId].GetComponent<UIToggle>().Set(true);
                    m_objList[m_firstTitleId].GetComponent<UISmallTab>().OnClickSmallTab(m_firstTitleId.ToString());
                }
            }

        }

        /// <summary>
        /// 设置小表是否可见
        /// </summary>
        /// <param name="type"></param>
        public void SetGridVisable(bool type)
        {
            // Showing the grid re-selects the first tab the same way Init does for category 0;
            // hiding it changes no selection.
            m_grid.gameObject.SetActive(type);
            if (type == true)
            {
                if (m_objList != null && m_objList.Count > 0)
                {
                    m_objList[m_firstTitleId].GetComponent<UIToggle>().Set(true);
                    m_objList[m_firstTitleId].GetComponent<UISmallTab>().OnClickSmallTab(m_firstTitleId.ToString());
                }
            }
        }

        /// <summary>
        /// 点击左表
        /// </summary>
        /// <param name="cur"></param>
        public void OnClickTab(string cur)
        {
            // cur must be an integer string, or int.Parse throws.
            int index = int.Parse(cur);
            if (m_openTab != null)
            {
                m_openTab(index);
            }
        }
        /// <summary>
        /// 点击小表
        /// </summary>
        public void ClickSmallTab(PB.TitleInfo info, bool isWear, bool isActivite)
        {
            if (m_showRight != null)
            {
                m_showRight(info, isWear, isActivite);
            }
        }

        /// <summary>
        /// 控制激活标签lsGrid里全部小表 flag为true则全部小表不可见
        /// </summary>
        /// <param name="index">对于index的小表该状态可见</param>
        /// <param name="activityType"></param>
        /// <param name="flag"></param>
        public void ResetSmallTabActivity(int index, bool activityType,bool flag)
        {
            // With flag set, every tab loses its activation marker and index is ignored. Otherwise
            // only the tab keyed by index changes, and an index that is not a titleId in m_objList
            // throws KeyNotFoundException.
            if (flag == true)
            {
                foreach (var data in m_objList)
                {
                    data.Value.GetComponent<UISmallTab>().SetActivityPic(false);
                }
            }
            else if (m_objList != null && m_objList.Count > 0)
            {
                m_objList[index].GetComponent<UISmallTab>().SetActivityPic(activityType);
            }
        }
        /// <summary>
        /// 控制佩戴标签lsGrid里全部小表 flag为true则全部小表不可见
        /// </summary>
        /// <param name="index"></param>
        /// <param name="wearType"></param>
        /// <param name="flag"></param>
        public void ResetSmallTabWear(int index, bool wearType, bool flag)
        {
            // Follows the same rule as ResetSmallTabActivity, applied to the worn marker.
            if (flag == true)
            {
                foreach (var data in m_objList)
                {
                    data.Value.GetComponent<UISmallTab>().SetWearPic(false);
                }
            }
            else if (m_objList != null && m_objList.Count > 0)
            {
                m_objList[index].GetComponent<UISmallTab>().SetWearPic(wearType);
            }
        }

        public void SetTabPic()
        {
            // Picks the header sprite pair for categories 0 to 3; any other type keeps whatever
            // sprite names were set before. MakePixelPerfect then resizes both sprites to their
            // new images.
            switch (m_type)
            {
                case 0:
                    m_nameOnPic.spriteName = "chenghao_txt_chengzhang1";
                    m_nameOffPic.spriteName = "chenghao_txt_chengzhang2";
                    break;
                case 1:
                    m_nameOnPic.spriteName = "chenghao_txt_dianfeng1";
                    m_nameOffPic.spriteName = "chenghao_txt_dianfeng2";
                    break;
                case 2:
                    m_nameOnPic.spriteName = "chenghao_txt_jieri1";
                    m_nameOffPic.spriteName = "chenghao_txt_jieri2";
                    break;
                case 3:
                    m_nameOnPic.spriteName = "chenghao_txt_qita1";
                    m_nameOffPic.spriteName = "chenghao_txt_qita2";
                    break;
                default:
                    break;
            }
            m_nameOnPic.MakePixelPerfect();
            m_nameOffPic.MakePixelPerfect();
        }
/// <summary>
/// Destroys every tab clone and empties the lookup and both sorted lists, so Init can rebuild from
/// scratch. Unity runs Destroy at the end of the frame, so the old objects may still exist until
/// then.
/// </summary>
public void ClearList() {
			foreach (KeyValuePair<int, GameObject> o in m_objList) {
				GameObject.Destroy (o.Value.gameObject);
			}
			m_objList.Clear ();
			m_hadTitleList.Clear ();
			m_noHaveTitleList.Clear ();
		}

    }
}
