/*
 * Summon controller: after base.Init creates the manager, it initialises behaviours from the
 * owner's summonEnemyData.cbcIDs.
 */
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public class AISummon : HeroInterface
	{
		public AISummon () : base ()
		{
		}

		public override void Init (EngineHero owner)
		{
			base.Init (owner);
			heroBehaviourManager.Init (this.owner.summonEnemyData.cbcIDs);
		}
	}
}
