/*
 * Passes when the player can summon a hero they do not yet own. This needs held summon goods of at
 * least the hero's SummonGoodsNum; for example, 12 goods against a cost of 10 passes.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

public class GuideCanSumCondition : GuideExeCondition {


	public GuideCanSumCondition():base()
	{

	}

	public override bool CheckCondition ()
	{
		int heroId = int.Parse(vals["heroId"]);
		// A heroId of -1 means the current player's StarHeroId.
		heroId = heroId == -1? UserManager.Instance.CurPlayer.StarHeroId : heroId;
		bool can = false;
		if(!HeroManager.Instance.IsOwnHero(heroId))
		{
			// Only reached for heroes not owned. If GetHero returns null, the check fails.
			Hero hero = HeroManager.Instance.GetHero(heroId);
			if(hero != null)
			{
				if(hero.SummonGoodsNum <= GoodsManager.Instance.GetGoodsNum(hero.SummonGoodsId))
					return true;
			}
		}


		return can;
	}

}
