/*
 * Pop-up that shows either the lucky-draw points tiers or the rank brackets, chosen by Init's
 * type. In points mode it clones a LuckDrawPointsCell per LimitHeroScoreBox and points each cell's
 * time and score callbacks at this page. The page then relays them to the m_endTime and
 * m_pointCallBack set by whoever opened it. In rank mode it clones a LuckDrawRankCell per
 * LimitHeroRankReward. Both modes share one scroll view and grid.
 */
namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class LuckDrawPopPage : UIPage
	{
		public UISprite m_pointsTitle;

		public UISprite m_rankTitle;

		public GameObject m_pointsBtm;

		public GameObject m_rankBtm;

		public UIScrollView m_scrollView;

		public UIGrid m_grid;

		public UILabel m_pointLab;

		public UILabel m_pointLabNum;

		public UILabel m_rankLab;

		public UILabel m_rankLabNum;

		public UILabel m_rankDes;

		public GameObject m_pointObj;

		public GameObject m_rankObj;

		public delegate long CallBack();

		public LuckDrawPopPage.CallBack m_endTime;

		public delegate void PointsCallBack(int point);

		public LuckDrawPopPage.PointsCallBack m_pointCallBack;

		/// <summary>
		/// 1 selects the points view; any other value selects the rank view.
		/// </summary>
		private int m_Type;

		protected override void DoOpen()
		{
			base.DoOpen();
		}

		/// <summary>
		/// num is shown as the player's points or rank depending on type, and only the matching
		/// list of info is read.
		/// </summary>
		public void Init(int type, int num, ActivityManager.LuckDrawPointsRankReward info)
		{
			this.m_Type = type;
			if (this.m_Type == 1)
			{
				this.m_pointsTitle.gameObject.SetActive(true);
				this.m_pointsBtm.SetActive(true);
				this.m_pointLab.text = LanguageManager.Instance.GetText("activity", "myPoints");
				this.m_pointLabNum.text = num.ToString();
				this.InitPointsScroll(info.pointsList);
			}
			else
			{
				this.m_rankTitle.gameObject.SetActive(true);
				this.m_rankBtm.SetActive(true);
				this.m_rankLab.text = LanguageManager.Instance.GetText("activity", "myRank");
				this.m_rankLabNum.text = num.ToString();
				this.m_rankDes.text = LanguageManager.Instance.GetText("activity", "endDes1");
				this.InitRankScroll(info.ranksList);
			}
		}

		/// <summary>
		/// A null m_endTime yields 0. Every points cell receives this method as its m_endTime, and
		/// LuckDrawPointsCell.OnClickGet refuses a claim when it returns 0. So the opener must set
		/// m_endTime before any claim can succeed.
		/// </summary>
		public long GetEndTime()
		{
			if (this.m_endTime != null)
			{
				return this.m_endTime.Invoke();
			}
			return 0L;
		}

		public void SetPointsDic(int point)
		{
			if (this.m_pointCallBack != null)
			{
				this.m_pointCallBack.Invoke(point);
			}
		}

		private void InitPointsScroll(List<CysaVel.PB.LimitHeroScoreBox> pointsList)
		{
			foreach (var info in pointsList)
			{
				// Each row is a copy of the m_pointObj template, which must carry a
				// LuckDrawPointsCell component.
				var obj = Object.Instantiate<GameObject>(this.m_pointObj);
				if (obj != null)
				{
					UITools.AddChildSafe(obj.gameObject, this.m_grid.gameObject);
					obj.AddComponent<UIDragScrollView>().scrollView = this.m_scrollView;
					// Init runs before the callbacks are assigned; this works because only
					// OnClickGet and PointsCallBack read them.
					obj.GetComponent<LuckDrawPointsCell>().Init(info.score, info.singleObject, info.status, this.m_scrollView);
					obj.GetComponent<LuckDrawPointsCell>().m_endTime = new LuckDrawPointsCell.CallBack(GetEndTime);
					obj.GetComponent<LuckDrawPointsCell>().m_pointCallBack = new LuckDrawPointsCell.ScoreCallBack(SetPointsDic);
				}
			}
			this.m_scrollView.GetComponent<UIScrollView>().ResetPosition();
			this.m_grid.GetComponent<UIGrid>().Reposition();
			this.m_grid.GetComponent<UIGrid>().repositionNow = true;
		}

		private void InitRankScroll(List<CysaVel.PB.LimitHeroRankReward> ranksList)
		{
			foreach (var info in ranksList)
			{
				// Same pattern with m_rankObj, which must carry a LuckDrawRankCell; rank rows get
				// no callbacks.
				var obj = Object.Instantiate<GameObject>(this.m_rankObj);
				if (obj != null)
				{
					UITools.AddChildSafe(obj.gameObject, this.m_grid.gameObject);
					obj.AddComponent<UIDragScrollView>().scrollView = this.m_scrollView;
					obj.GetComponent<LuckDrawRankCell>().Init(this.m_scrollView, info.begin, info.end, info.singleObject, info.lowPoint);
				}
			}
			this.m_scrollView.GetComponent<UIScrollView>().ResetPosition();
			this.m_grid.GetComponent<UIGrid>().Reposition();
			this.m_grid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
}
