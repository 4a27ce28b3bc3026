/*
 * Why a hero is shown: battle (0) or help fight (1).
 */
namespace CysaVel.UI
{
	public enum EHeroShowMashReason
	{
		Battle,
		HelpFight
	}
}
