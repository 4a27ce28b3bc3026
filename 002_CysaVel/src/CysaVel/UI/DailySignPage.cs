/*
 * Shows the daily sign-in list. doList takes the day entries and the login count, sorts them into
 * unclaimed and claimed lists by status, and creates one DailySignCell per entry, unclaimed first
 * so claimed days sit at the end of the grid. After a successful claim, each cell calls
 * AddSignDay, which destroys every cell, marks that entry claimed in m_listInfo and rebuilds
 * through Refresh. m_canGetNum and m_curSignDay follow the claims, so the login red tip can be
 * hidden and a home-page sign event sent once every day is claimed.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
	public class DailySignPage : UIPage
	{
		public GameObject m_topAnchor;
        public GameObject m_rightBg;
		public UILabel    m_topLab1;
        public UILabel    m_topLab2;
        public UILabel    m_topLab3;
		public UITextureWrap   m_pic;

		public UIScrollView m_scrollView;
		public UIGrid m_grid;
		public GameObject m_content;

		/// <summary>
		/// Entries whose status is not 3 go here, and status 3 entries go into m_getList; both
		/// lists are cleared before each rebuild.
		/// </summary>
		private List<DailySignCellInfo> m_getList = new List<DailySignCellInfo>();
		private List<DailySignCellInfo> m_notGetList = new List<DailySignCellInfo>();
        /// <summary>
        /// Every entry received, in day order; a cell's zero-based day indexes into it.
        /// </summary>
        private List<DaySignInfo> m_listInfo = new List<DaySignInfo>();
        /// <summary>
        /// Cell objects keyed by zero-based day so AddSignDay can destroy them all; a duplicate key
        /// makes Add throw.
        /// </summary>
        private Dictionary<int, GameObject> m_dic = new Dictionary<int, GameObject>();
        private List<int> dicKey = new List<int>();

        /// <summary>
        /// Count of status 2 entries still claimable; it drives the login red tip.
        /// </summary>
        private int m_canGetNum;
		private int m_loginDay;
		/// <summary>
		/// Advanced once per entry while sorting, so each entry's day is its position and, after a
		/// pass, this equals the entry count.
		/// </summary>
		private int m_theDay;
		/// <summary>
		/// Claimed entries so far; equality with m_theDay means every day is claimed.
		/// </summary>
		private int m_curSignDay;

		public class DailySignCellInfo
		{
            public DaySignInfo objList;
			public int day;
		}
		
		protected override void DoOpen()
		{
			base.DoOpen();
		}
		
		//外部调用接口
		public void SendMsg()
		{
            ActivityManager.Instance.DailySignPage(OpenDailySignPage);
		}
		
		//处理开启界面消息
		public void OpenDailySignPage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
                ActivityManager.DailySignInfo info = extraObj as ActivityManager.DailySignInfo;
                // The reply is only appended to m_listInfo with the login count; no cells are
                // built here.
                m_listInfo.AddRange(info.m_listInfo);

                m_loginDay = info.loginDays;
			}
		}

        public void doList(List<DaySignInfo> listInfo, int loginDay)
        {
            m_listInfo.AddRange(listInfo);
            m_loginDay = loginDay;
            m_rightBg.SetActive(true);
            foreach (DaySignInfo info in m_listInfo)
            {
                DailySignCellInfo signCellInfo = new DailySignCellInfo();
                signCellInfo.objList = info;
                // m_theDay is not reset in doList, so numbering continues from its current value,
                // which is 0 on a fresh page.
                signCellInfo.day = m_theDay;
                if (info.status == 3)
                {
                    m_getList.Add(signCellInfo);
                }
                else
                {
                    m_notGetList.Add(signCellInfo);
                }
                m_theDay++;
            }

            m_canGetNum = 0;
            foreach (DailySignCellInfo info in m_notGetList)
            {
                GameObject go = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(go, m_grid.gameObject);

                // The cell gets day + 1 for display, so entry 0 is shown as day 1.
                go.GetComponent<DailySignCell>().Init(info.day + 1, info.objList.status, info.objList.singleObject, m_scrollView);
                go.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                go.GetComponent<DailySignCell>().m_updateSignDay = AddSignDay;
                if (info.objList.status == 2)
                {
                    m_canGetNum++;
                }
                m_dic.Add(info.day, go);
            }

            foreach (DailySignCellInfo info in m_getList)
            {
                GameObject go = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(go, m_grid.gameObject);

                go.GetComponent<DailySignCell>().Init(info.day + 1, info.objList.status, info.objList.singleObject, m_scrollView);
                go.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                go.GetComponent<DailySignCell>().m_updateSignDay = AddSignDay;
                m_curSignDay++;

                m_dic.Add(info.day, go);
            }

            // The tip stays shown while at least one status 2 entry remains.
            TipRedManager.Instance.SetLoginReward(m_canGetNum <= 0 ? TipRedState.Hide : TipRedState.Show);

			m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;

            Init();
        }
		
		public void Init()
		{
			m_topAnchor.SetActive(true);
            m_pic.gameObject.SetActive(true);
            m_topLab1.text = LanguageManager.Instance.GetText("activity", "dailySignDes1");
            m_topLab2.text = LanguageManager.Instance.GetText("activity", "dailySignDes2");
            m_topLab3.text = string.Format(LanguageManager.Instance.GetText("activity", "loginDay"), m_loginDay);
		}

		public void AddSignDay(int day)
		{
            foreach (KeyValuePair<int, GameObject> obj in m_dic)
            {
                // Cells are destroyed and both lists cleared first, because Refresh adds to m_dic
                // and the lists again.
                GameObject.Destroy(obj.Value.gameObject);
            }
            m_dic.Clear();
            m_getList.Clear();
            m_notGetList.Clear();
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;

            // day is the index the cell reported, so this marks that same entry claimed; an index
            // outside m_listInfo throws.
            m_listInfo[day].status = 3;
            Refresh(m_listInfo);
			m_curSignDay++;
			// Example: with seven entries and six already claimed, m_curSignDay is 6; this claim
			// raises it to 7, which equals m_theDay after Refresh, so the event is sent.
			if (m_theDay == m_curSignDay)
			{
				SEvt_UI_HomePageDailySign data = new SEvt_UI_HomePageDailySign();
				SceneEventManager.SendEvent(data);
			}  
			// Only status 2 rows show the get button, so each claim takes one from the claimable
			// count.
			m_canGetNum--;
			TipRedManager.Instance.SetLoginReward(m_canGetNum <= 0 ? TipRedState.Hide : TipRedState.Show);
		}

        public void Refresh(List<DaySignInfo> listInfo)
        {
            // Numbering restarts at 0, and the loop reads m_listInfo with its updated status.
            m_theDay = 0;
            foreach (DaySignInfo info in m_listInfo)
            {
                DailySignCellInfo signCellInfo = new DailySignCellInfo();
                if (info.status == 3)
                {
                    signCellInfo.objList = info;
                    signCellInfo.day = m_theDay;
                    m_getList.Add(signCellInfo);
                }
                else
                {
                    signCellInfo.objList = info;
                    signCellInfo.day = m_theDay;
                    m_notGetList.Add(signCellInfo);
                }
                m_theDay++;
            }
            
            // Same order as doList, so a newly claimed day moves to the end of the grid.
            foreach (DailySignCellInfo info in m_notGetList)
            {

                GameObject go = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(go, m_grid.gameObject);

                go.GetComponent<DailySignCell>().Init(info.day + 1, info.objList.status, info.objList.singleObject, m_scrollView);
                go.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                go.GetComponent<DailySignCell>().m_updateSignDay = AddSignDay;
                m_dic.Add(info.day, go);
            }

            foreach (DailySignCellInfo info in m_getList)
            {
                GameObject go = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(go, m_grid.gameObject);
                go.GetComponent<DailySignCell>().Init(info.day + 1, info.objList.status, info.objList.singleObject, m_scrollView);
                go.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                go.GetComponent<DailySignCell>().m_updateSignDay = AddSignDay;
                m_dic.Add(info.day, go);
            }

            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }
	}
}
