/*
 * Runs a guide step that shows a page state and waits for the player to click it. OnActionStart
 * reads three optional arguments (state text, say position and anchor type), asks GuideManager to
 * show the page state, and hooks OnClick onto the shown word. OnActionStart returns false, and
 * OnOrderUpdate then reports buttonClicked, so the action stays open until that click sets the
 * flag.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace Battle.Engine
{
	public class GuideOpenPageStateAction : EngineExeAction
	{
		/// <summary>
		/// Set only by OnClick and polled each update by OnOrderUpdate.
		/// </summary>
		protected bool buttonClicked;
		protected override bool OnActionStart (BaseTrigger trigger)
		{
			string state = string.Empty;
			Vector3 position = Vector3.zero;
			CysaVel.CoverSprites.AnchorType type = CysaVel.CoverSprites.AnchorType.Absolut;
			if (vals.ContainsKey ("state")) {
				state = vals ["state"];
			}
			// Both coordinates must be present or the position stays at zero. They go through
			// int.Parse, so a value such as "12.5" throws.
			if (vals.ContainsKey ("say_posX") && vals.ContainsKey ("say_posY")) {
				position.x = int.Parse (vals ["say_posX"]);
				position.y = int.Parse (vals ["say_posY"]);
			}
			// Enum.Parse matches the member name exactly as written. Without the key the anchor
			// stays Absolut.
			if (vals.ContainsKey ("AnchorType")) {
				type = (CysaVel.CoverSprites.AnchorType)System.Enum.Parse (typeof(CysaVel.CoverSprites.AnchorType),  vals ["AnchorType"]);
			}

			GuideManager.Instance.ShowPageState (state, position, type);
			CysaVel.GuideButtonHelper.AddBehaviour (GuideManager.Instance.GuidePageStateWord).onClickEvent += OnClick;
			return false;
		}

		protected override bool OnOrderUpdate ()
		{
			return buttonClicked;
		}

		void OnClick ()
		{
			buttonClicked = true;
		}
	}
}
