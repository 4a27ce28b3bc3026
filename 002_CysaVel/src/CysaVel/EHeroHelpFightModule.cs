/*
 * Three members numbered 0 to 2, with LEVEL as the default zero.
 */
namespace CysaVel
{
	public enum EHeroHelpFightModule
	{
		LEVEL,
		STAR,
		XIA_HUN
	}
}
