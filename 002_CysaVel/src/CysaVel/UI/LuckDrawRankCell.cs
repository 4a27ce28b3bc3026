/*
 * Renders one rank bracket of the lucky-draw rank rewards: a coloured rank label, a minimum-points
 * line and the bracket's reward icons. Init builds the whole row in one call from data passed by
 * LuckDrawPopPage.
 */
namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class LuckDrawRankCell : MonoBehaviour
	{
		public UILabel m_rankLab;

		public UIScrollView m_scrollView;

		public UIGrid m_grid;

		public UILabel m_pointLab;

		public UILabel m_pointsLimit;

		/// <summary>
		/// Colour depends only on rankBegin and on whether both bounds are equal. Equal bounds get
		/// ffe258, rankBegin 2 gets ffcf73, rankBegin 4 gets ffa75f, and anything else gets fff9e3.
		/// For example, begin 4 and end 10 gives ffa75f with the text 4-10. Text is wrapped in NGUI
		/// colour tags, where [rrggbb] starts a colour and [-] ends it.
		/// </summary>
		public void Init(UIScrollView scroll, int rankBegin, int rankEnd, List<CysaVel.PB.SingleObject> SingleObject, int limitPoints)
		{
			// Under _VN the di text is used as a format string with the rank inserted at its
			// placeholder. Other languages concatenate di, the rank and ming instead.
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
			{
				if (rankBegin == rankEnd)
				{
					// A single-rank bracket always prints the CommonCaptialTen 1 text, whatever
					// rankBegin holds.
					this.m_rankLab.text = "[ffe258]" + string.Format(LanguageManager.Instance.GetText("CommonLangue", "di"), LanguageManager.Instance.GetText("CommonCaptialTen", "1")) + "[-]";
				}
				else if (rankBegin == 2)
				{
					this.m_rankLab.text = "[ffcf73]" + string.Format(LanguageManager.Instance.GetText("CommonLangue", "di"), rankBegin.ToString() + "-" + rankEnd.ToString()) + "[-]";
				}
				else if (rankBegin == 4)
				{
					this.m_rankLab.text = "[ffa75f]" + string.Format(LanguageManager.Instance.GetText("CommonLangue", "di"), rankBegin.ToString() + "-" + rankEnd.ToString()) + "[-]";
				}
				else
				{
					this.m_rankLab.text = "[fff9e3]" + string.Format(LanguageManager.Instance.GetText("CommonLangue", "di"), rankBegin.ToString() + "-" + rankEnd.ToString()) + "[-]";
				}
			}
			else if (rankBegin == rankEnd)
			{
				this.m_rankLab.text = "[ffe258]" + LanguageManager.Instance.GetText("CommonLangue", "di") + LanguageManager.Instance.GetText("CommonCaptialTen", "1") + LanguageManager.Instance.GetText("CommonLangue", "ming") + "[-]";
			}
			else if (rankBegin == 2)
			{
				this.m_rankLab.text = "[ffcf73]" + LanguageManager.Instance.GetText("CommonLangue", "di") + rankBegin.ToString() + "-" + rankEnd.ToString() + LanguageManager.Instance.GetText("CommonLangue", "ming") + "[-]";
			}
			else if (rankBegin == 4)
			{
				this.m_rankLab.text = "[ffa75f]" + LanguageManager.Instance.GetText("CommonLangue", "di") + rankBegin.ToString() + "-" + rankEnd.ToString() + LanguageManager.Instance.GetText("CommonLangue", "ming") + "[-]";
			}
			else
			{
				this.m_rankLab.text = "[fff9e3]" + LanguageManager.Instance.GetText("CommonLangue", "di") + rankBegin.ToString() + "-" + rankEnd.ToString() + LanguageManager.Instance.GetText("CommonLangue", "ming") + "[-]";
			}

			this.m_pointLab.text = LanguageManager.Instance.GetText("activity", "pointLimit");
			// A limitPoints of 0 shows the activity/noLimit text instead of the digit.
			if (limitPoints == 0)
			{
				this.m_pointsLimit.text = LanguageManager.Instance.GetText("activity", "noLimit");
			}
			else
			{
				this.m_pointsLimit.text = limitPoints.ToString();
			}
			// Reward icons are built as in LuckDrawPointsCell: scaled to 0.8, name hidden,
			// collider on and goods tip shown.
			foreach (var obj in SingleObject)
			{
				var reward = new Reward(obj.classId, obj.objId, obj.valNum);
				var itemIcon = IconFact.CreateRewardItemIcon(reward, false, null);
				UITools.AddChild(itemIcon.gameObject, this.m_grid.gameObject);
				itemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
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
			// Layout is refreshed once after all icons are in the grid.
			this.m_scrollView.GetComponent<UIScrollView>().ResetPosition();
			this.m_grid.GetComponent<UIGrid>().Reposition();
			this.m_grid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
}
