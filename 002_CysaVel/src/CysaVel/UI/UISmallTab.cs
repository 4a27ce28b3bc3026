/*
 * One selectable title entry in a tab column. Init copies the TitleInfo's owned, worn and
 * activated state into the labels and markers. OnClickSmallTab reports the stored info, together
 * with the cached worn and activated flags, through m_openTab, which UILeftTab points at its
 * ClickSmallTab.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UISmallTab : MonoBehaviour
    {
        public delegate void OpenTab(PB.TitleInfo info, bool isWear,bool isActivite);
        
        public UILabel            m_OnTitle;
        public UILabel            m_OffTitle;

        public GameObject         m_showPic;
        public GameObject         m_activityPic;      

        public OpenTab            m_openTab;

        int                       m_parentType;

        /// <summary>
        /// Cached marker states. The Set methods keep them in step with the markers, so clicks
        /// report the latest state rather than what the TitleInfo held at Init.
        /// </summary>
        bool m_activityType = false;
        bool m_wearType = false;
        bool m_isHave = false;
        PB.TitleInfo thisInfo = new PB.TitleInfo();
        /// <summary>
        /// 初始化之前需要先设置该按钮所在UISrollView
        /// </summary>
        public void Init(UIScrollView m_scroll, int type, PB.TitleInfo info)
        {
            thisInfo = info;
            gameObject.AddComponent<UIDragScrollView>().scrollView = m_scroll;
            // m_isHave is set before SetTextWithColor because that method chooses its colours from
            // it.
            m_isHave = info.isHave;
            SetTextWithColor(info.level, info.titleName);
            m_showPic.SetActive(info.isWear);
            m_activityPic.SetActive(info.isActivity);
            m_activityType = info.isActivity;
            m_wearType = info.isWear;
        }


        /// <summary>
        /// 点击小表调用事件委托
        /// </summary>
        /// <param name="cur"></param>
        public void OnClickSmallTab(string cur)
        {
            // cur must parse as an integer, or int.Parse throws.
            int index = int.Parse(cur);
            if (m_openTab != null)
            {
                m_openTab(thisInfo,m_wearType, m_activityType);
            }
        }
        public void SetActivityPic(bool flag)
        {
            m_activityPic.SetActive(flag);
            m_activityType = flag;
        }
        public void SetWearPic(bool flag)
        {
            m_showPic.SetActive(flag);
            m_wearType = flag;
        }
        public void SetTextWithColor(int level, string name)
        {
            // Owned titles of levels 1 to 5 get a separate NGUI colour tag for the on label and
            // the off label. Owned titles of any other level leave both labels unchanged. Titles
            // that are not owned use one shared tag on both labels, whatever the level.
            if (m_isHave)
            {
                switch (level)
                {
                    case 1:
                        m_OnTitle.text = "[64e181]" + name + "[-]";
                        m_OffTitle.text = "[52fe7a]" + name + "[-]";
                        break;
                    case 2:
                        m_OnTitle.text = "[57a6ff]" + name + "[-]";
                        m_OffTitle.text = "[47d6ff]" + name + "[-]";
                        break;
                    case 3:
                        m_OnTitle.text = "[ae73fe]" + name + "[-]";
                        m_OffTitle.text = "[cf84ff]" + name + "[-]";
                        break;
                    case 4:
                        m_OnTitle.text = "[f1a73d]" + name + "[-]";
                        m_OffTitle.text = "[ffc658]" + name + "[-]";
                        break;
                    case 5:
                        m_OnTitle.text = "[d24141]" + name + "[-]";
                        m_OffTitle.text = "[ff4a4a]" + name + "[-]";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                m_OnTitle.text = "[a4a4a4]" + name + "[-]";
                m_OffTitle.text = "[a4a4a4]" + name + "[-]";
            }
            
        }
    }
}
