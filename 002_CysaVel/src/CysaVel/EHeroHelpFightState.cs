/*
 * Three states numbered 0 to 2, with NONE as the default zero value.
 */
namespace CysaVel
{
	public enum EHeroHelpFightState
	{
		NONE,
		HELP_OTHER,
		BEHELPED
	}
}
