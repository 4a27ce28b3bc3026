/*
 * Monthly sign-in page with four parts: daily reward icons in a scrolling grid, a daily sign
 * action, paid re-signs of missed days and a row of cumulative boxes. DoInfoList reads
 * ActivityManager.MonthSignData, splits the entries into daily (topInfo) and box (btmInfo) lists,
 * then calls InitPage, which builds icons, counters and finally the box row. Signing, re-signing
 * via SignCommonPop's cost callback and box claims all advance or read the shared m_curSignNum and
 * rerun UpdateBtmAni. m_flag tells whether today is signed. It gates the sign request and the glow
 * effect that Update hides near the viewport edges.
 */
namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class MonthSignPage : UIBaseActivity
	{
		public UIScrollView m_scrollView;

		public UIGrid m_grid;

		public GameObject m_senterAnchor;

		public GameObject m_btmAnchor;

		public UILabel m_curLab;

		public UILabel m_curNumLab;

		public UILabel m_desLab;

		public UILabel m_lastLab;

		public UILabel m_lastNumLab;

		public UILabel m_lastBtnLab;

		public UILabel m_lastBtnLabCopy;

		public UILabel m_signBtnLab;

		public List<UILabel> m_btmLab;

		public List<GameObject> m_boxList;

		public GameObject m_topPoint;

		public GameObject m_btmPoint;

		public GameObject m_reSignBtn;

		public GameObject m_reSignBtnCopy;

		/// <summary>
		/// Number of signed daily entries, and also the itemList index of the next entry to sign,
		/// so daily entries must arrive in sign order.
		/// </summary>
		private int m_curSignNum;

		private int m_reSignNum;

		private int m_curReSignCost;

		private List<ItemIcon> itemList = new List<ItemIcon>();

		/// <summary>
		/// Starts true so no sign glow or click handler exists before data is loaded.
		/// </summary>
		private bool m_flag = true;

		/// <summary>
		/// Icon carrying Ani1; Update tracks it to decide whether the glow is visible.
		/// </summary>
		private GameObject m_aniIcon;

		private GameObject Ani1;

		private List<CysaVel.PB.MonthDaySignInfo> m_monthSignInfo = new List<CysaVel.PB.MonthDaySignInfo>();

		/// <summary>
		/// These three positions are captured once in Init and serve as fixed references for
		/// Update.
		/// </summary>
		private Vector3 m_topPos = Vector3.zero;

		private Vector3 m_btmPos = Vector3.zero;

		private Vector3 m_scrollPos = Vector3.zero;

		/// <summary>
		/// Re-signs still available, derived from m_reSignNum and the signed count in InitPage, and
		/// decremented by UpdateCost.
		/// </summary>
		private int m_lastNum;

		private List<ActivityManager.MonthSignRewardsInfo> topInfo = new List<ActivityManager.MonthSignRewardsInfo>();

		/// <summary>
		/// Entries with day &gt; 0, sorted by day; index i lines up with m_btmLab, m_boxList and
		/// m_isGet.
		/// </summary>
		private List<ActivityManager.MonthSignRewardsInfo> btmInfo = new List<ActivityManager.MonthSignRewardsInfo>();

		private List<int> btmType = new List<int>();

		private List<GameObject> m_boxAni = new List<GameObject>();

		/// <summary>
		/// Per-box status copied from btmInfo; UpdateBtmAni sets a claimed box to 3.
		/// </summary>
		private List<int> m_isGet = new List<int>();

		private bool isBtmCanGet;

		private int i = 13;

		private int m_curBoxIndex;

		/// <summary>
		/// Acts only while today is unsigned and a sign icon exists. The icon's y is shifted by how
		/// far the scroll view has moved since Init, and Ani1 is hidden when that y comes within 49
		/// units of m_topPos or m_btmPos. For example, if the scroll moved from 0 to 30 and the
		/// icon y is 100 with m_topPos.y 150, then iconY is 130 and 130 + 49 &gt;= 150, so the glow
		/// is hidden.
		/// </summary>
		private void Update()
		{
			if (!m_flag && m_aniIcon != null)
			{
				var local = this.m_scrollView.transform.localPosition;
				float scrollY = local.y;
				float iconY = 0f;
				if (scrollY >= m_scrollPos.y)
				{
					var temp = m_aniIcon.transform.localPosition;
					iconY = temp.y + (scrollY - m_scrollPos.y);
				}
				else
				{
					iconY = m_aniIcon.transform.localPosition.y - (scrollY - m_scrollPos.y);
				}
				if (Ani1 != null)
				{
					if (iconY + 49f >= m_topPos.y || iconY - 49f <= m_btmPos.y)
					{
						Ani1.SetActive(false);
					}
					else
					{
						Ani1.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Reference positions are taken before DoInfoList so Update measures against the layout as
		/// first opened.
		/// </summary>
		public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
		{
			base.Init(type, netCallBack);
			m_topPos = m_topPoint.transform.localPosition;
			m_btmPos = m_btmPoint.transform.localPosition;
			m_scrollPos = this.m_scrollView.transform.localPosition;
			DoInfoList();
		}

		public void SendMsg()
		{
			ActivityManager.Instance.MonthSignPage(new LogicDelegate(OpenMonthSignPage), null);
		}

		/// <summary>
		/// DoInfoList then rebuilds the lists from ActivityManager.MonthSignData. The net callback
		/// always fires, with true only when errorCode is 0.
		/// </summary>
		public void OpenMonthSignPage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				var info = extraObj as ActivityManager.MonthSignInfo;
				m_monthSignInfo.AddRange(info.listInfo);
				m_reSignNum = info.reSignDay;
				m_curReSignCost = info.reSignCost;
				m_flag = info.flag;
				DoInfoList();
			}
			if (this.m_netCallBack != null)
			{
				this.m_netCallBack.Invoke(errorCode == 0);
			}
		}

		public void DoInfoList()
		{
			// With no cached data the method returns and the page keeps its current content.
			var data = ActivityManager.Instance.MonthSignData;
			if (data != null)
			{
				m_monthSignInfo.Clear();
				topInfo.Clear();
				btmInfo.Clear();
				m_monthSignInfo.AddRange(data.listInfo);
				m_reSignNum = data.reSignDay;
				m_curReSignCost = data.reSignCost;
				m_flag = data.flag;
			}
			else
			{
				return;
			}
			foreach (var month in m_monthSignInfo)
			{
				var mrInfo = new ActivityManager.MonthSignRewardsInfo();
				mrInfo.info.AddRange(month.singleObject);
				mrInfo.type = month.status;
				mrInfo.vipLevel = month.needVip;
				// day > 0 marks a cumulative box with its day threshold; other entries are daily
				// rewards kept in server order.
				if (month.day > 0)
				{
					mrInfo.day = month.day;
					btmInfo.Add(mrInfo);
				}
				else
				{
					topInfo.Add(mrInfo);
				}
			}
			// Ascending by day, so box i matches the i-th label and box object.
			btmInfo.Sort((ActivityManager.MonthSignRewardsInfo a, ActivityManager.MonthSignRewardsInfo b) =>
			{
				return a.day >= b.day ? 1 : -1;
			});
			InitPage();
		}

		/// <summary>
		/// Old icons are destroyed first so repeated calls do not stack duplicates in the grid.
		/// </summary>
		public void InitPage()
		{
			foreach (var icon in this.itemList)
			{
				if (icon != null)
				{
					Object.Destroy(icon.gameObject);
				}
			}
			this.itemList.Clear();
			m_curSignNum = 0;
			foreach (var info in topInfo)
			{
				// Only the first reward of each daily entry is shown.
				var reward = new Reward(info.info[0].classId, info.info[0].objId, info.info[0].valNum);
				var itemIcon = IconFact.CreateRewardItemIcon(reward, false, null);
				UITools.AddChild(itemIcon.gameObject, this.m_grid.gameObject);
				itemIcon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
				if (reward.ClassId == 2)
				{
					string goodsQuaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
					itemIcon.SetRewardItemNameColorWithQuality(goodsQuaColor, UICommon.GetItemName(reward));
				}
				itemIcon.SetNameShow(false);
				itemIcon.EnableCollider = true;
				itemIcon.transform.gameObject.AddComponent<UIDragScrollView>();
				// Status 3 counts as signed. Status 2 while today is unsigned becomes the sign
				// target, with a glow and a click that calls OnClickSign instead of the goods tip.
				// Every other case shows the goods tip.
				if (info.type == 3)
				{
					m_curSignNum++;
					itemIcon.ShowSignPic(true);
					itemIcon.SetShowGoodsTip();
				}
				else if (info.type == 2)
				{
					if (!m_flag)
					{
						Ani1 = UITools.CreatEffect("ui_qiandao_01", 0);
						UITools.AddChildSafe(Ani1, itemIcon.gameObject);
						Ani1.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
						Ani1.SetActive(true);
						m_aniIcon = itemIcon.gameObject;
						var tempButton = itemIcon.GetComponent<UIButton>();
						tempButton.onClick.Clear();
						tempButton.onClick.Add(new EventDelegate(() =>
						{
							this.OnClickSign();
						}));
					}
					else
					{
						itemIcon.SetShowGoodsTip();
					}
				}
				else
				{
					itemIcon.SetShowGoodsTip();
				}
				if (info.vipLevel > 0)
				{
					itemIcon.ShowVipLevel(info.vipLevel);
				}
				this.itemList.Add(itemIcon);
			}
			this.m_scrollView.ResetPosition();
			this.m_grid.Reposition();
			this.m_grid.repositionNow = true;

			this.m_senterAnchor.gameObject.SetActive(true);
			this.m_btmAnchor.gameObject.SetActive(true);
			this.m_curLab.text = LanguageManager.Instance.GetText("activity", "curSignDay");
			this.m_curNumLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), this.m_curSignNum);
			this.m_desLab.text = LanguageManager.Instance.GetText("activity", "monthSignDes");
			this.m_lastLab.text = LanguageManager.Instance.GetText("activity", "reSignDay");
			// Example: reSignDay 10 with 6 signed gives 10 - 6 - 1 = 3 while today is unsigned.
			// After signing, the count is 7 and 10 - 7 = 3, so the value stays consistent across
			// the sign.
			if (m_flag)
			{
				this.m_lastNum = this.m_reSignNum - this.m_curSignNum;
			}
			else
			{
				this.m_lastNum = this.m_reSignNum - this.m_curSignNum - 1;
			}
			// At zero or below m_reSignBtnCopy replaces m_reSignBtn, and OnClickReSign does
			// nothing.
			if (m_lastNum <= 0)
			{
				m_reSignBtnCopy.SetActive(true);
				m_reSignBtn.SetActive(false);
			}
			else
			{
				m_reSignBtn.SetActive(true);
				m_reSignBtnCopy.SetActive(false);
			}
			this.m_lastNumLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), m_lastNum);
			m_lastBtnLab.text = LanguageManager.Instance.GetText("activity", "reSign");
			// The copy label may be unassigned, so it is tested with Unity's object truthiness
			// before use.
			if (m_lastBtnLabCopy)
			{
				m_lastBtnLabCopy.text = LanguageManager.Instance.GetText("activity", "reSign");
			}
			m_signBtnLab.text = LanguageManager.Instance.GetText("activity", "sign");
			InitBtmLab();
		}

		/// <summary>
		/// Assumes btmInfo has at least as many entries as m_btmLab and m_boxList, since it indexes
		/// all three together. Status 2 boxes get the claimable effect and set isBtmCanGet.
		/// </summary>
		public void InitBtmLab()
		{
			foreach (var ani in m_boxAni)
			{
				if (ani != null)
				{
					Object.Destroy(ani);
				}
			}
			m_boxAni.Clear();
			m_isGet.Clear();
			int btmIndex = 0;
			foreach (var lab in m_btmLab)
			{
				lab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), btmInfo[btmIndex].day);
				m_isGet.Add(btmInfo[btmIndex].type);
				if (btmInfo[btmIndex].type == 2)
				{
					var effect = UITools.CreatEffect("ui_lianxudenglu_01", 0);
					UITools.AddChildSafe(effect, m_boxList[btmIndex].gameObject);
					effect.transform.localScale = new Vector3(2f, 2f, 2f);
					m_boxAni.Add(effect);
					isBtmCanGet = true;
				}
				btmIndex++;
			}
		}

		/// <summary>
		/// SignCommonPop calls UpdateCost with a new cost after a successful re-sign.
		/// </summary>
		public void OnClickReSign()
		{
			if (m_lastNum > 0)
			{
				var temp = UIPageManager.Instance.OpenPage("Activity/MonthSign/SignCommonPop", string.Empty, true);
				temp.GetComponent<SignCommonPop>().InitReSignPage(m_curReSignCost);
				temp.GetComponent<SignCommonPop>().m_updateCost = new SignCommonPop.CallBack(UpdateCost);
			}
		}

		/// <summary>
		/// The request is sent only while today is unsigned; otherwise activity/hadSign is shown.
		/// </summary>
		public void OnClickSign()
		{
			if (!m_flag)
			{
				ActivityManager.Instance.GetMonthSign(1, 0, new LogicDelegate(CallBackMonthSign), null);
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "hadSign"));
			}
		}

		/// <summary>
		/// On success the icon at m_curSignNum is marked signed and loses its sign handler. The
		/// count then advances and m_flag turns true, which stops Update's glow tracking. Failure
		/// leaves the page unchanged.
		/// </summary>
		public void CallBackMonthSign(int errorCode, object extraObj, object customObj)
		{
			if(errorCode == 0)
			{
				var temp = extraObj as ActivityManager.GetDailySignInfo;
				List<Reward> rewardList = new List<Reward>();
				foreach(var info in temp.objList)
				{
					rewardList.Add(new Reward(info.classId, info.objId, info.valNum));
				}
				BoxManager.intance.CreatGetRewardPage(rewardList);
				this.itemList[m_curSignNum].ShowSignPic(true);
				this.itemList[m_curSignNum].SetShowGoodsTip();
				this.itemList[m_curSignNum].GetComponent<UIButton>().onClick.Clear();
				m_curSignNum++;
				m_curNumLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), m_curSignNum);
				m_flag = true;
				UpdateBtmAni(-1);
				UIActivityMainPage.HideRedTip(DictActivityTypeEnum.MONTH_SIGN);
				if (Ani1 != null)
				{
					Object.Destroy(Ani1);
				}
			}
		}

		/// <summary>
		/// index arrives as a string from the box button and must parse to a valid btmInfo/m_isGet
		/// index. The pop-up reports a claim through UpdateBtmAni with that index.
		/// </summary>
		public void OnClickBox(string index)
		{
			m_curBoxIndex = int.Parse(index);
			var temp = UIPageManager.Instance.OpenPage("Activity/MonthSign/SignCommonPop", string.Empty, true);
			temp.GetComponent<SignCommonPop>().InitBoxPage(btmInfo[m_curBoxIndex], m_curSignNum, m_curBoxIndex, m_isGet[m_curBoxIndex]);
			temp.GetComponent<SignCommonPop>().m_updateBox = new SignCommonPop.BoxCallBack(UpdateBtmAni);
		}

		/// <summary>
		/// A re-signed day fills the slot at m_curSignNum, so while today is unsigned the glow and
		/// sign handler move one icon forward. Example: with 5 signed and today's target at index
		/// 5, a re-sign marks index 5 and the target becomes index 6.
		/// </summary>
		public void UpdateCost(int cost)
		{
			m_curReSignCost = cost;
			m_lastNum--;
			if(m_lastNum <= 0)
			{
				m_reSignBtnCopy.SetActive(true);
				m_reSignBtn.SetActive(false);
			}
			else
			{
				m_reSignBtn.SetActive(true);
				m_reSignBtnCopy.SetActive(false);
			}
			m_lastNumLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), m_lastNum);
			this.itemList[m_curSignNum].ShowSignPic(true);
			this.itemList[m_curSignNum].SetShowGoodsTip();
			this.itemList[m_curSignNum].GetComponent<UIButton>().onClick.Clear();
			m_curSignNum++;
			m_curNumLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), m_curSignNum);
			if (!m_flag)
			{
				if (Ani1 != null)
				{
					Object.Destroy(Ani1);
				}
				Ani1 = UITools.CreatEffect("ui_qiandao_01", 0);
				UITools.AddChildSafe(Ani1, itemList[m_curSignNum].gameObject);
				Ani1.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				Ani1.SetActive(true);
				m_aniIcon = itemList[m_curSignNum].gameObject;
				this.itemList[m_curSignNum].RemoveGoodsTip();
				var tempButton = itemList[m_curSignNum].GetComponent<UIButton>();
				tempButton.onClick.RemoveAt(0);
				tempButton.onClick.Clear();
				tempButton.onClick.Add(new EventDelegate(() =>
				{
					this.OnClickSign();
				}));
			}
			UpdateBtmAni(-1);
		}

		/// <summary>
		/// num is the claimed box index, or -1 when only the sign count changed. A box glows when
		/// its day is reached and its status is 1 or 2. For example, with 7 signed a status-1 box
		/// at day 7 glows but one at day 10 does not. The red tip is hidden only when no box is
		/// claimable and today is signed.
		/// </summary>
		public void UpdateBtmAni(int num)
		{
			foreach (var ani in m_boxAni)
			{
				Object.Destroy(ani.gameObject);
			}
			m_boxAni.Clear();
			if (num >= 0)
			{
				m_isGet[num] = 3;
			}
			int temp = 0;
			isBtmCanGet = false;
			foreach(var box in m_boxList)
			{
				if (btmInfo[temp].day <= m_curSignNum)
				{
					if(m_isGet[temp] == 1 || m_isGet[temp] == 2)
					{
						var effect = UITools.CreatEffect("ui_lianxudenglu_01", 0);
						UITools.AddChildSafe(effect, m_boxList[temp].gameObject);
						effect.transform.localScale = new Vector3(2f, 2f, 2f);
						m_boxAni.Add(effect);
						isBtmCanGet = true;
					}
				}
				temp++;
			}
			if(!isBtmCanGet && m_flag)
			{
				UIActivityMainPage.HideRedTip(DictActivityTypeEnum.MONTH_SIGN);
			}
		}
	}
}
