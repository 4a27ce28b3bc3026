/*
 * Shows a guide highlight over one child of a UI page and waits until the player acts on the
 * cover's target sign. OnActionStart looks up the page, then an optional named control inside it,
 * then its GuideUITargets component, then the child path at pos_index. Any failed lookup reports
 * guideStep to guideExeUnitManager.Error and returns true. On success it reads optional display
 * settings from vals, calls ShowNewGuide, hooks onButtonClick onto the cover's TargetSign and
 * returns false. onButtonClick hides the guide, sets buttonClicked (which OnOrderUpdate returns)
 * and sends OnClick to the highlighted child.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideAnniuButtonAction : EngineExeAction
	{
		/// <summary>
		/// The highlighted child found in OnActionStart; onButtonClick sends it the OnClick
		/// message.
		/// </summary>
		protected GameObject tipObj;
		/// <summary>
		/// Set by onButtonClick and returned by OnOrderUpdate; cleared again each time the guide is
		/// shown.
		/// </summary>
		protected bool buttonClicked = false;

		public GuideAnniuButtonAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			UIPage page = UIPageManager.Instance.GetPage(vals["pageName"]);
			if (page == null)
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"]);

				return true;
			}

			var go = page.gameObject;

			// With partName, the search moves from the page root to that control's object, so
			// GuideUITargets and the child path are looked up there.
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

			// pos_index is an index into targets; for example, 2 needs at least three entries or
			// the Count check below fails. A non-numeric value makes int.Parse throw.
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
			// Only say_posX is tested, but say_posY is read as well, so both keys must be present
			// together.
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

			// ShowNewGuide receives -1 when no ParticleIndex is given.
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

			//是否显示跳过按钮
			bool isShowSkipBtn = true;
			// As with squareSpace above, any non-zero number means true and 0 means false.
			if(vals.ContainsKey("skipBtn"))
			{
				isShowSkipBtn = int.Parse(vals["skipBtn"]) == 0 ? false : true;
			}
			GuideManager.Instance.ShowNewGuide(tipObj, talkContent, posOffset, isParticle, handType, anchorType, useSquareSpace, isShowSkipBtn);
			// When onDrag is missing, TryGetValue overwrites the "0" initializer with null, so the
			// first branch binds click. A value of 1 binds drag and 2 binds press. Anything else,
			// including "0", binds click.
			string dragType = "0";
			vals.TryGetValue("onDrag", out dragType);

			if (string.IsNullOrEmpty(dragType))
			{
				GuideButtonHelper.AddBehaviour(GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign).onClickEvent = onButtonClick;
			}
			else if (Convert.ToInt(dragType) == 1)
			{
				GuideButtonHelper.AddBehaviour(GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign).onDragEvent = onButtonClick;
			}
			//pressEvent
			else if (Convert.ToInt(dragType) == 2)
			{
				GuideButtonHelper.AddBehaviour(GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign).onPressEvent = onButtonClick;
			}
			else
			{
				GuideButtonHelper.AddBehaviour(GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign).onClickEvent = onButtonClick;
			}
			// Cleared after the handler is attached, so OnOrderUpdate reports false until a click
			// arrives for this run.
			buttonClicked = false;
			return false;
		}

		protected override bool OnOrderUpdate()
		{
			return buttonClicked;
		}

		private void onButtonClick()
		{
			// The guide is hidden before completion is flagged and the click is forwarded.
			GuideManager.Instance.HideGuide();
			buttonClicked = true;
			if (tipObj != null)
				tipObj.SendMessage("OnClick");
		}
	}

}
