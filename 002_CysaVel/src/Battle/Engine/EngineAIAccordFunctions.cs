/*
 * Two AI functions that on every order tick pin the hero to another hero: one copies position and
 * facing from its summon's source, the other from its summon's target, and nothing changes when
 * those are null.
 */
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public class EngineAIAccordFarther : EngineAIFun
	{
		public EngineAIAccordFarther () : base ()
		{
		}

		public override void OrderUpdate ()
		{
			if (hero.ownerSummon != null) {
				hero.LocalPosition = hero.ownerSummon.source.LocalPosition;
				hero.Forward = hero.ownerSummon.source.Forward;
			}
		}
	}

	public class EngineAIAccordTarget : EngineAIFun
	{
		public EngineAIAccordTarget () : base ()
		{

		}

		public override void OrderUpdate ()
		{
			if (hero.ownerSummon != null && hero.ownerSummon.target != null) {
				hero.LocalPosition = hero.ownerSummon.target.LocalPosition;
				hero.Forward = hero.ownerSummon.target.Forward;
			}
		}
	}
}
