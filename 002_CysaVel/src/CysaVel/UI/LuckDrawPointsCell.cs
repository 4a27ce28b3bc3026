/*
 * Renders one points tier of the lucky-draw rewards. Init fills the label, the reward icons and
 * one status widget. OnClickGet then asks ActivityManager to claim the tier, using the m_endTime
 * and m_pointCallBack that the owning page assigns after Init. On success PointsCallBack shows the
 * rewards, switches the row to its done state and reports the tier's points upward.
 */
namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class LuckDrawPointsCell : MonoBehaviour
	{
		public UILabel m_pointsLab;
		public UIScrollView m_scrollView;
		public UIGrid m_grid;
		public GameObject m_getBtn;
		public UILabel m_getText;
		public GameObject m_okPic;
		public UILabel m_noLab;

		public delegate long CallBack();

		public LuckDrawPointsCell.CallBack m_endTime;

		public delegate void ScoreCallBack(int point);

		public ScoreCallBack m_pointCallBack;

		/// <summary>
		/// Points threshold stored by Init; it is the claim key and the value passed to
		/// m_pointCallBack.
		/// </summary>
		private int m_points;

		/// <summary>
		/// Must run before OnClickGet so m_points is set. Icons go into this row's grid, and the
		/// grid is laid out once after all are added. Exactly one status widget is activated: type
		/// 1 shows m_noLab with activity/pointsNot, type 2 the get button, and any other value the
		/// done picture.
		/// </summary>
		public void Init(int points, List<CysaVel.PB.SingleObject> SingleObject, int type, UIScrollView scroll)
		{
			this.m_points = points;
			this.m_pointsLab.text = string.Format(LanguageManager.Instance.GetText("activity", "curPoints"), points);
			foreach (var obj in SingleObject)
			{
				var reward = new Reward(obj.classId, obj.objId, obj.valNum);
				var itemIcon = IconFact.CreateRewardItemIcon(reward, false, null);
				UITools.AddChild(itemIcon.gameObject, this.m_grid.gameObject);
				itemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				// Only ClassId 2 rewards look up a goods model to colour the name by quality;
				// other classes skip this step.
				if (reward.ClassId == 2)
				{
					string goodsQuaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
					itemIcon.SetRewardItemNameColorWithQuality(goodsQuaColor, UICommon.GetItemName(reward));
				}
				itemIcon.SetNameShow(false);
				itemIcon.EnableCollider = true;
                itemIcon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = scroll;
                itemIcon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = this.m_scrollView;
				itemIcon.SetShowGoodsTip();
			}
			this.m_scrollView.GetComponent<UIScrollView>().ResetPosition();
			this.m_grid.GetComponent<UIGrid>().Reposition();
			this.m_grid.GetComponent<UIGrid>().repositionNow = true;
			if (type == 1)
			{
				this.m_noLab.gameObject.SetActive(true);
				this.m_noLab.text = LanguageManager.Instance.GetText("activity", "pointsNot");
			}
			else if (type == 2)
			{
				this.m_getBtn.SetActive(true);
				this.m_getText.text = LanguageManager.Instance.GetText("activity", "get");
			}
			else
			{
				this.m_okPic.SetActive(true);
			}
		}

		/// <summary>
		/// With no end-time callback the claim is always sent. With one, a result of zero or less
		/// shows activity/endDes1 and sends nothing.
		/// </summary>
		public void OnClickGet()
		{
			if (this.m_endTime != null)
			{
				long endTime = this.m_endTime.Invoke();
				if (endTime <= 0L)
				{
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "endDes1"));
				}
				else
				{
					ActivityManager.Instance.GetLuckDrawPointsRewards(this.m_points, new LogicDelegate(PointsCallBack), null);
				}
			}
			else
			{
				ActivityManager.Instance.GetLuckDrawPointsRewards(this.m_points, new LogicDelegate(PointsCallBack), null);
			}
		}

		/// <summary>
		/// A non-zero errorCode changes nothing, so the get button stays usable. On success the row
		/// ends in the same state Init gives for a type other than 1 or 2.
		/// </summary>
		public void PointsCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				var obj = extraObj as List<CysaVel.PB.SingleObject>;
				var rewards = new List<Reward>();
				foreach (var info in obj)
				{
					rewards.Add(new Reward(info.classId, info.objId, info.valNum));
				}
				BoxManager.intance.CreatGetRewardPage(rewards);
				this.m_getBtn.SetActive(false);
				this.m_okPic.SetActive(true);
				this.SetPointsDic();
			}
		}

		public void SetPointsDic()
		{
			if (this.m_pointCallBack != null)
			{
				this.m_pointCallBack.Invoke(this.m_points);
			}
		}
	}
}
