/*
 * Explicit values leave gaps (0, 1, 3, 5), and EffectSkillUnlock follows Annouce as 6.
 */
using UnityEngine;
namespace CysaVel
{
	public enum BattleUIType
	{
		ActionButton,
		GeneralProgress = 1,
		EffectTaskComp = 3,
		Annouce = 5,
		EffectSkillUnlock
	}
}
