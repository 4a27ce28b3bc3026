namespace CysaVel.UI
{
	/// <summary>
	/// Internal state contract that gets its context in Init, then handles button clicks and UI
	/// refreshes.
	/// </summary>
	internal interface IUIHelpFightLevelUpState
	{
		void Init(UIHelpFightLevelUpDetail detail, HelpFightLevelInfo levelInfo, global::CysaVel.HelpFight hero);

		void OnButtonClick();

		void RefreshUI();
	}
}
