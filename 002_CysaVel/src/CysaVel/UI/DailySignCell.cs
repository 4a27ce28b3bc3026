/*
 * Builds one row of the daily sign-in list and handles claiming it. Init stores the day, shows the
 * title, shows the button that matches the row's status and adds a scaled icon for each reward.
 * Pressing the get button asks ActivityManager to claim that day. On success, CallBackDailySign
 * shows the rewards and opens the hero page when a reward has class id 1. It then switches the row
 * to its ok button and reports the claim through m_updateSignDay so the owning list can rebuild.
 */
using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class DailySignCell : MonoBehaviour
	{
		public UILabel m_title;
		public UIScrollView m_scrollView;
		public UIGrid m_grid;
		public GameObject m_getBtn;
		public GameObject m_okBtn;
		public GameObject m_noBtn;
		
		/// <summary>
		/// One-based day shown in the title; both the claim request and the m_updateSignDay
		/// argument derive from it.
		/// </summary>
		private int m_theDay;
		public List<UILabel> m_btnLab = null;
		/// <summary>
		/// Set by the owning page; it receives m_theDay - 1, so a row shown as day 3 reports 2, the
		/// zero-based index in the owner's list.
		/// </summary>
		public CallBack m_updateSignDay;
		
		public void Init(int day, int type, List<SingleObject> rewardList, UIScrollView scroll)
		{
			m_theDay = day;
			m_title.gameObject.SetActive(true);
			// Status 2 shows the get button, 1 the no button, and any other value, including the
			// claimed status 3, the ok button; nothing here turns the other two off.
			if (type == 2)
			{
				m_getBtn.gameObject.SetActive(true);
			}
			else if (type == 1)
			{
				m_noBtn.gameObject.SetActive(true);
			}
			else
			{
				m_okBtn.gameObject.SetActive(true);
			}
			
			if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
			{
				m_title.text = LanguageManager.Instance.GetText("activity", "dijitian") + " " + UICommon.GetCaptialTenToOne(day);
			}
			else
			{
				m_title.text = LanguageManager.Instance.GetText("CommonLangue", "di") + UICommon.GetCaptialTenToOne(day) + LanguageManager.Instance.GetText("CommonLangue", "day");
			}

			foreach (SingleObject obj in rewardList)
			{
				Reward reward = new Reward(obj.classId, obj.objId, obj.valNum);
				ItemIcon icon;
				icon = IconFact.CreateRewardItemIcon(reward);
                UITools.AddChild(icon.gameObject, m_grid.gameObject);
                icon.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
                // Class id 2 rewards are looked up in Goods so the name is coloured by their
                // quality.
                if (reward.ClassId == 2)
                {
                    string showColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                    icon.SetRewardItemNameColorWithQuality(showColor, UICommon.GetItemName(reward));
                }
				icon.SetNameShow(false);
				icon.EnableCollider = true;

                // Two drag components let dragging an icon scroll both this row's scroll view and
                // the outer one passed in.
                icon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                icon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = scroll;

                icon.SetShowGoodsTip();
			}
            
            m_btnLab[0].text = LanguageManager.Instance.GetText("lastZh", "getBtnLab");
            m_btnLab[1].text = LanguageManager.Instance.GetText("lastZh", "getBtnLab");

			m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
		}

		public void OnClickGetBtn()
		{
            ActivityManager.Instance.GetDailySign(m_theDay, CallBackDailySign);
		}
        
        public void CallBackDailySign(int errorCode, object extraObj, object customObj)
		{
			// A non-zero error code leaves the row's buttons unchanged.
			if (errorCode == 0)
			{
				ActivityManager.GetDailySignInfo info = extraObj as ActivityManager.GetDailySignInfo;
				List<Reward> list = new List<Reward>();
				int heroId = 0;
				SingleObject sin = null;
				foreach (SingleObject obj in info.objList)
				{
					// heroId becomes 1 and sin keeps the last matching object when any reward has
					// class id 1; every reward, hero included, still goes into the reward list.
					if (obj.classId == 1)
					{
						heroId = obj.classId;
						sin = obj;
					}
					list.Add(new Reward(obj.classId, obj.objId, obj.valNum));
				}
				BoxManager.intance.CreatGetRewardPage(list);
				if (heroId == 1)
				{
					UIGetHeroPage page = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
					page.transform.localPosition = new Vector3(0, 0, -1000f);
					Reward reward = new Reward(sin);
					Hero hero = HeroManager.Instance.UpdateSingleObject(sin);
					page.Init(hero, false, !reward.IsGetHeroToGoods);
				}
				m_okBtn.gameObject.SetActive(true);
				m_noBtn.gameObject.SetActive(false);
				m_getBtn.gameObject.SetActive(false);
				if (m_updateSignDay != null)
				{
		           m_updateSignDay(m_theDay - 1);
				}
			}
		}

		public delegate void CallBack(int day);
	}
}
