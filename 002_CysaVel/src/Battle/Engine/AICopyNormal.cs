/*
 * Sets up a controller for copied enemies: it loads behaviours from the owner's copy data and
 * builds the collision mask from its collide types.
 */
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public class AICopyNormal : HeroInterface
	{
		public AICopyNormal () : base ()
		{
		}

		public override void Init (EngineHero owner)
		{
			base.Init (owner);
			heroBehaviourManager.Init (this.owner.copyEnemyData.cbcIDs);
		}

		public override void Ready ()
		{
			base.Ready ();

			if (owner.copyEnemyData != null) {
				owner.collideDetectLayer = 0;
				foreach (int collide_type in owner.copyEnemyData.collide_type) {
					// Each type is masked with 31 so the shift stays within 0..31; types 0 and 3
					// give mask 9, and the ignore mask becomes ~9.
					owner.collideDetectLayer |= 1 << (collide_type & 31);
				}

				owner.ignoreCollideDetectLayer = ~owner.collideDetectLayer;
			}
		}
	}
}
