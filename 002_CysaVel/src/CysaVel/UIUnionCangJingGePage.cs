/*
 * Shows a union donation panel: Init fills the labels and two progress bars from the server info,
 * then fills the grid with one cell per reward item. Donating goes through UnionManager.OpenDonate
 * and then a popup. Both that popup and each cell call UpdatePage when something changes, which
 * requests the data again, clears the grid and runs Init once more. The _isOpen flag lets the
 * first build reset the scroll position while later rebuilds keep it.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;
namespace CysaVel
{
	public class UIUnionCangJingGePage:UIPage
	{
		public UILabel m_desLab;
		public UILabel m_unionLevel;
		public UILabel m_levelNum;
		public UILabel m_todayLab;
		public UILabel m_allExpLab;
		public UILabel m_todayExpLab;
		public UILabel m_juanxianLab;
		public UILabel m_juanxianNum;
		public UILabel m_btnLab;
		public UISlider m_allSilder;
		public UISlider m_todaySlider;
		public GameObject m_cellObj;

		public UIScrollView m_scrollView;
		public UIGrid m_grid;
		/// <summary>
		/// Remaining donations, donateMaxNum minus donateNum; for example 5 max with 2 used gives
		/// 3, shown as 3/5.
		/// </summary>
		private int m_lastTimes;
		private int m_maxTimes;
        /// <summary>
        /// Becomes true after the first refresh, so rebuilt lists keep the player's scroll
        /// position.
        /// </summary>
        private bool _isOpen = false;
		protected override void DoOpen ()
		{
		}

		public void Init(UnionManager.CangJingGeInfoList info)
		{
            m_btnLab.text = LanguageManager.Instance.GetText("lastZh","donateLab");
			m_desLab.text = LanguageManager.Instance.GetText("union","cangDes");
			m_unionLevel.text = LanguageManager.Instance.GetText("union","cangUnionLevel");
			m_levelNum.text = info.m_infoList.unionLevel.ToString();
			m_todayLab.text = LanguageManager.Instance.GetText("union","cangTodayExp");
			m_allExpLab.text = info.m_infoList.currentExp.ToString() + "/" + info.m_infoList.maxExp.ToString();
			m_todayExpLab.text =info.m_infoList.todayExp.ToString() + "/" + info.m_infoList.todayMaxExp.ToString();
			m_juanxianLab.text = LanguageManager.Instance.GetText("union","cangTimes");
			m_lastTimes = info.m_infoList.donateMaxNum - info.m_infoList.donateNum;
			m_maxTimes = info.m_infoList.donateMaxNum;
			m_juanxianNum.text = m_lastTimes.ToString() + "/" + info.m_infoList.donateMaxNum.ToString();
			// The sliders take the exp ratio as a float; for example 300 of 1200 exp sets the
			// slider to 0.25.
			m_allSilder.value = (float)info.m_infoList.currentExp / (float)info.m_infoList.maxExp;
			m_todaySlider.value = (float)info.m_infoList.todayExp / (float)info.m_infoList.todayMaxExp;

			InitScrollView(info.m_CangJingGe);
		}

		public void InitScrollView(List<CangJingGeInfo> m_info)
		{
			foreach(CangJingGeInfo datainfo in m_info)
			{
                // Entries with itemId 0 or below get no cell.
                if (datainfo.itemId > 0)
                {
                    GameObject cell = GameObject.Instantiate(this.m_cellObj);
                    if (cell != null)
                    {
                        UITools.AddChildSafe(cell.gameObject, m_grid.gameObject);
                        // Each cell receives the current remaining and maximum donation counts so
                        // that it can show the same limits as the page.
                        cell.GetComponent<CangJingGeCell>().Init(datainfo, m_lastTimes, m_maxTimes);
                        cell.GetComponent<CangJingGeCell>().m_update = new CangJingGeCell.CallBack(UpdatePage);
                    }
                }
			}
            if (!_isOpen)
            {
                m_scrollView.ResetPosition();
            }
			m_grid.Reposition();
			m_grid.repositionNow = true;
		}

		public void OnClickBtn()
		{
			UnionManager.Instance.OpenDonate(0,new LogicDelegate(ClickCallBack),null);
		}

		/// <summary>
		/// The donate popup is opened only when the server answers with error code 0, and it
		/// refreshes this page through UpdatePage.
		/// </summary>
		public void ClickCallBack(int errorCode,object extraObj,object customObj)
		{
			if(errorCode == 0)
			{
				DonateInfo info = extraObj as DonateInfo;
				UIUnionDonatePopPage page = (UIPageManager.Instance.OpenPage("Union/UnionDonatePop",string.Empty,true)) as UIUnionDonatePopPage;
				page.m_update = new UIUnionDonatePopPage.CallBack(UpdatePage);
				page.Init(0,m_lastTimes,m_maxTimes,info);
			}
		}

		public void UpdatePage()
		{
			RefreshPage();
		}

		public void RefreshPage()
		{
			CysaVel.UnionManager.Instance.OpenCangJingGe(new LogicDelegate(RefreshCallBack),null);
		}

		public void RefreshCallBack(int errorCode,object extraObj,object customObj)
		{
			if(errorCode == 0)
			{
				UnionManager.CangJingGeInfoList info = extraObj as UnionManager.CangJingGeInfoList;
				// The old cells are destroyed first; without this step, Init would add a second
				// set of cells under the grid.
				UITools.CleanParentChlid(m_grid.gameObject);
                _isOpen = true;
				Init(info);
			}
		}
	}
}
