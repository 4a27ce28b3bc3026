/*
 * Runs the same guide-button step as the indexed version, except that pos_index is a child path
 * under the page root and not an index into GuideUITargets. RefreshTipObj resolves that path into
 * tipObj and returns false if any lookup fails. OnActionStart treats that failure as an error
 * step. Otherwise it reads the display settings from vals, shows the guide and hooks onButtonClick
 * onto the cover's TargetSign. On a click, the target is looked up again before OnClick is sent,
 * unless noNeedCallBack was given.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideAnniuButtonPathAction : EngineExeAction
	{
		protected GameObject tipObj;
		protected bool buttonClicked = false;

		//需要动态刷新的通过变量
		private bool isNeedTargetCallBack = true;

		public GuideAnniuButtonPathAction()
		{
		}

		/// <summary>
		/// 动态刷新，每次点击，都设置现在的点击对象
		/// </summary>
		private bool RefreshTipObj()
		{
			// The page is fetched on every call, so tipObj is whatever the path names at that
			// moment. Failures are only logged here: OnActionStart reports the step as an error,
			// while onButtonClick ignores the result.
			UIPage page = UIPageManager.Instance.GetPage(vals["pageName"]);
			if (page == null)
			{
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"]);

				return false;
			}

			var go = page.gameObject;

			//增加对搜索值的判断
			if (!vals.ContainsKey("pos_index"))
			{
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("策划大爷没有填 pos_index:");

				return false;
			}

			// pos_index is used directly as a transform path. No partName control or
			// GuideUITargets component is consulted.
			var trans = go.transform.FindChild(vals["pos_index"]);
			if (trans == null)
			{
				if (Debug.logger.logEnabled)
					LogFact.Inst().LogError("not find page name:" + vals["pageName"] + " with child path:" + vals["pos_index"]);

				return false;
			}

			tipObj = trans.gameObject;

			return true;
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			// Target lookup comes first; nothing is shown if the path cannot be resolved.
			if (!RefreshTipObj())
			{
				SceneManager.Instance.guideExeUnitManager.Error(guideStep);
				return true;
			}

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
			// say_posY is read whenever say_posX exists, so the two must be supplied together.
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

			//是否显示跳过按钮
			bool isShowSkipBtn = true;
			if(vals.ContainsKey("skipBtn"))
			{
				isShowSkipBtn = int.Parse(vals["skipBtn"]) == 0 ? false : true;
			}
			GuideManager.Instance.ShowNewGuide(tipObj, talkContent, posOffset, isParticle, handType, anchorType, useSquareSpace, isShowSkipBtn);
			string dragType = "0";
			// A missing onDrag leaves dragType null and binds click. A value of 1 binds drag, 2
			// binds press, and any other value binds click.
			vals.TryGetValue("onDrag", out dragType);

			// The cover's target sign is fetched once and reused by whichever binding is chosen.
			var coverImg = GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign;
			if (string.IsNullOrEmpty(dragType))
			{
				GuideButtonHelper.AddBehaviour(coverImg).onClickEvent = onButtonClick;
			}
			else if (Convert.ToInt(dragType) == 1)
			{
				GuideButtonHelper.AddBehaviour(coverImg).onDragEvent = onButtonClick;
			}
			//pressEvent
			else if (Convert.ToInt(dragType) == 2)
			{
				GuideButtonHelper.AddBehaviour(coverImg).onPressEvent = onButtonClick;
			}
			else
			{
				GuideButtonHelper.AddBehaviour(coverImg).onClickEvent = onButtonClick;
			}

			isNeedTargetCallBack = true;

			// The mere presence of noNeedCallBack turns the forwarded OnClick off, whatever its
			// value. The flag goes back to true on every start.
			if (vals.ContainsKey("noNeedCallBack"))
			{
				isNeedTargetCallBack = false;
			}

			// Cleared after setup so OnOrderUpdate reports false until the player acts.
			buttonClicked = false;
			return false;
		}

		protected override bool OnOrderUpdate()
		{
			return buttonClicked;
		}

		private void onButtonClick()
		{
			GuideManager.Instance.HideGuide();
			buttonClicked = true;

			// Resolves the target again so OnClick goes to the object currently at the path. If
			// the lookup fails, the previous tipObj is kept and still receives the message.
			RefreshTipObj();
			if (isNeedTargetCallBack && tipObj != null)
				tipObj.SendMessage("OnClick");
		}
	}
}
