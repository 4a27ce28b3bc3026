/*
 * Fires when the enemy with the configured copy_enemy_id dies, by subscribing to its post-death
 * event in Ready. int.Parse throws on a malformed id, and if no enemy matches, nothing is
 * subscribed and the trigger never fires.
 */
namespace Battle.Engine
{
	public class EnemyDeadTrigger : EngineExeTrigger
	{
		public EngineHero hero;

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			int copey_enemy_id = int.Parse(vals["copy_enemy_id"]);
			hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId (copey_enemy_id);
			if(hero != null)
			{
				hero.onPostDeadHandler += OnHeroDead;
			}
		}

		public void OnHeroDead(EngineHero killer, EngineHero deader)
		{
			hero.onPostDeadHandler -= OnHeroDead;
			Trigger ();
		}


		public override void Clear()
		{
			if (hero != null)
			{
				hero.onPostDeadHandler -= OnHeroDead;
			}
			base.Clear ();
		}
	}

}
