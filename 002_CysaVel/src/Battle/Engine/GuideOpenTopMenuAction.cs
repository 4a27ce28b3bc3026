/*
 * Opens the top leader bar on the home page for a guide step. It finds UIHomePage, and if the
 * "bOtherBtnOpen" option is false it sets "topStay", stops the bar from going back to normal and
 * toggles the HP/MP display. It finishes at once with true, or returns false after logging when no
 * home page exists.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace Battle.Engine{
	public class GuideOpenTopMenuAction : EngineExeAction {

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			UIHomePage homePage = UIPageManager.Instance.GetPage<UIHomePage>();
			if(null == homePage)
			{
				LogFact.Inst().LogError("error! cant find UIHomePage! GuideOpenTopMenuAction failed!");
				return false;
			}

			UIBaseCtrl topCtrl = homePage.GetUICtrlByKay("UI/Pages/BattleUI/LeaderRoleBar");
			// Reads the option with a default of false, so a missing option counts as closed and
			// the toggle runs.
			bool button = homePage.GetBoolOptionValue("bOtherBtnOpen",false);
			if(!button)
			{
				homePage.SetBoolOptionValue("topStay",true);
				(topCtrl as LeaderRoleCtrl).m_disableBackNormal = true;
				topCtrl.ctrlObj.GetComponent<UII_LeaderRole>().ToggleHpMpHidden();


			}

			return true;
		}
	}
}
