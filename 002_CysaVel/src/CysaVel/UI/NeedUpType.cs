/*
 * NONE is -1; GETHERO 0 through KuafuTianti 14, and COUNT is 15.
 */
namespace CysaVel.UI
{
	public enum NeedUpType
	{
		NONE = -1,
		GETHERO,
		UPHERO,
		UPSKILL,
		HORSE,
		AREAN,
		BREAKTHROUGH,
		StarHero,
		BreakHero,
		Equip,
		FubenBack,
		HEROINFO,
		BIOGRAPHY,
		Team,
		CHAMPIONS,
		KuafuTianti,
		COUNT
	}
}
