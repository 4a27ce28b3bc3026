using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace Battle.Engine{
	/// <summary>
	/// Opens the home page's upper-right menu for a guide step. It works like the top-menu action:
	/// when the "bBtns2" option is false it sets "topStay" and disables going back to normal. It
	/// then fires the triangle button's click handler and finishes at once.
	/// </summary>
	public class GuideToggleRightUpMenuAction : EngineExeAction {
		
		protected override bool OnActionStart(BaseTrigger trigger)
		{
			UIHomePage homePage = CysaVel.UI.UIPageManager.Instance.GetPage<UIHomePage>();
			UIBaseCtrl rightCtrl =  homePage.GetUICtrlByKay("UI/Pages/Home/RightUpPart");
			bool button = homePage.GetBoolOptionValue("bBtns2",false);

			if(!button)//按钮没打开
			{
				homePage.SetBoolOptionValue("topStay",true);
				(rightCtrl as RightUpPartCtrl).m_disableBackNormal = true;
				rightCtrl.ctrlObj.GetComponent<UII_RightUpPart>().OnTriangBtnClick();
			}
			return true; 

		}
	}

}
