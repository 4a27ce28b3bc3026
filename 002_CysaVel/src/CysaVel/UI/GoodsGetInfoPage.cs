/*
 * Shows an item with its owned count and a scrollable list of ways to get it. DoOpen parses the
 * goodId, type and num options and calls Init. Init fills the header, then CreatGoodsGetInfo
 * builds one GoodsGetInfoCell per source.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
	public class GoodsGetInfoPage : UIPage
	{
		public UIScrollView m_Scrol;

		public UILabel m_GoodsName;

		public UIWidget m_GoodsWg;

		public UILabel m_HaveGoodsLb;

		public UIGrid m_Grid;

		public UILabel m_notice;

		int m_GoodsId;

		public enum GetInfoType
		{
			NORAML,
			NEEDNUM
		}

		protected override void DoOpen ()
		{
			base.DoOpen ();
			// All three options must be present integers, since int.Parse throws otherwise.
			this.m_GoodsId = int.Parse (this.GetOptionValue ("goodId"));
			int type = int.Parse (this.GetOptionValue ("type"));
			int num = int.Parse (this.GetOptionValue ("num"));
			this.Init (this.m_GoodsId, ((GetInfoType)type), num);
		}

		void Init (int goodid, GetInfoType type, int needNum = 0)
		{
			this.m_GoodsId = goodid;
			switch (type) {
			case GetInfoType.NORAML:
				this.m_HaveGoodsLb.text = LanguageManager.Instance.GetText ("common", "have") + "：" + GoodsManager.Instance.GetGoodsNum (goodid);
				break;
			case GetInfoType.NEEDNUM:
				// NEEDNUM appends the required amount; for example, 3 owned of 5 needed shows 3/5
				// after the colon.
				this.m_HaveGoodsLb.text = LanguageManager.Instance.GetText ("common", "have") + "：" + GoodsManager.Instance.GetGoodsNum (goodid) + "/" + needNum;
				break;
			}
			UITools.CleanParentChlid (this.m_GoodsWg.gameObject);
			GoodsIcon goodsicon = IconFact.CreateGoodsIcon (goodid, null);
			UITools.AddChildAutoDepth (goodsicon.gameObject, this.m_GoodsWg);
			this.m_GoodsName.text = "[" + UICommon.GetGoodsQuaColor (Goods.GetGoodsModel (goodid).goodsQualityId) + "]" + Goods.GetGoodsModel (goodid).goodsName + "[-]";
			this.CreatGoodsGetInfo ();
		}

		void CreatGoodsGetInfo ()
		{
			UITools.CleanParentChlid (this.m_Grid.gameObject);
			List<GoodsFromInfo> goodsFromInfos = Goods.GetGoodsFromInfos (this.m_GoodsId);
			// The notice text appears only when the item has no listed sources.
			if (goodsFromInfos.Count == 0) {
				this.m_notice.gameObject.SetActive (true);
				this.m_notice.text = LanguageManager.Instance.GetText ("common", "getfromavtice");
			} else {
				this.m_notice.gameObject.SetActive (false);
			}
			foreach (GoodsFromInfo current in goodsFromInfos) {
				GameObject cellObj = UITools.CreatObj ("UI/Pages/UIBox/GoodsGetInfoCell");
				// Each cell is filled before it is parented into the grid.
				cellObj.GetComponent<GoodsGetInfoCell> ().Init (current);
				UITools.AddChild (cellObj, this.m_Grid.gameObject);
			}
			this.m_Grid.enabled = true;
			// Reposition runs before ResetPosition, so the scroll bounds match the laid-out cells.
			this.m_Grid.Reposition ();
			this.m_Scrol.enabled = true;
			this.m_Scrol.ResetPosition ();
		}
	}
}
