/*
 * Three enable choices numbered 0 to 2, with DoNothing as the default zero.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
