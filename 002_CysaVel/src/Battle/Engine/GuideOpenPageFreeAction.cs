/*
 * Shows a free guide over a page child and returns true right away, without waiting for a click.
 * The target lookup follows the same chain as the indexed guide button: page, optional partName
 * control, GuideUITargets, then the child path stored at pos_index. Each failed lookup reports
 * guideStep to guideExeUnitManager.Error. On success the page itself is passed to ShowNewGuideFree
 * together with the text, offset, particle, hand, anchor and square-space settings.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideOpenPageFreeAction : EngineExeAction
	{
		protected bool buttonClicked = false;
		protected GameObject tipObj;
		/// <summary>
		/// Kept as a field because ShowNewGuideFree receives it alongside the highlighted child.
		/// </summary>
		UIPage page;

		public GuideOpenPageFreeAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			page = UIPageManager.Instance.GetPage(vals["pageName"]);
			if (page == null)
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"]);

				return true;
			}

			var go = page.gameObject;

			if (vals.ContainsKey("partName"))
			{
				var uictrl = page.GetUICtrlByKay(vals["partName"]);
				go = uictrl.ctrlObj;
			}

			// 找到GuideUITarget
			var guideUITargets = go.GetComponent<GuideUITargets>();
			if (guideUITargets == null)
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find GuideUITargets:" + go.name);
				return true;
			}

			//增加对搜索值的判断
			if (!vals.ContainsKey("pos_index"))
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("策划大爷没有填 pos_index:");
				return true;
			}

			// pos_index must parse as an integer below targets.Count; with three targets the
			// usable values are 0 to 2.
			int index = int.Parse(vals["pos_index"]);
			if (guideUITargets.targets.Count <= index)
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"] + " with pos_index:" + index);
				return true;
			}

			// 找到GuideUITarget下的子节点
			var trans = go.transform.FindChild(guideUITargets.targets[index].Value);
			if (trans == null)
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"] + " with pos_index:" + index + " with child path:" + guideUITargets.targets[index].Value);
				return true;
			}

			tipObj = trans.gameObject;

			CoverSprites.HandType handType = CoverSprites.HandType.NONE;
			if (vals.ContainsKey("HandType"))
			{
				handType = (CoverSprites.HandType)System.Enum.Parse(typeof(CoverSprites.HandType), vals["HandType"]);
			}

			CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut;
			if (vals.ContainsKey("AnchorType"))
			{
				anchorType = (CoverSprites.AnchorType)System.Enum.Parse(typeof(CoverSprites.AnchorType), vals["AnchorType"]);
			}

			Vector3 posOffset = Vector3.zero;
			// say_posY is read whenever say_posX exists, so both keys must be supplied.
			if (vals.ContainsKey("say_posX"))
			{
				posOffset.x = int.Parse(vals["say_posX"]);
				posOffset.y = int.Parse(vals["say_posY"]);
			}

			string talkContent = string.Empty;
			if (vals.ContainsKey("say"))
			{
				talkContent = vals["say"];
			}

			int isParticle = -1;
			if (vals.ContainsKey("ParticleIndex"))
			{
				isParticle = int.Parse(vals["ParticleIndex"]);
			}

			bool useSquareSpace = false;
			if (vals.ContainsKey("squareSpace"))
			{
				useSquareSpace = int.Parse(vals["squareSpace"]) == 0 ? false : true;
			}

			// No skipBtn or onDrag setting is read and no click handler is attached here.
			GuideManager.Instance.ShowNewGuideFree(tipObj, talkContent, posOffset, page, isParticle, handType, anchorType, useSquareSpace);

			return true;
		}
	}
}
