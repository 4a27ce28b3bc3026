/*
 * Fires its trigger once one enemy's hp falls below a configured threshold. Ready reads
 * copy_enemy_id and hp from vals, looks the enemy up and subscribes OnHeroHpChange to its
 * post-damage event. After each hit, the handler compares current hp over max hp with the
 * threshold; once it is below, the handler unsubscribes and fires. If either value fails to parse,
 * Ready returns without subscribing or firing. If no enemy has that id, it fires at once, and
 * Clear drops any subscription.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 血量触发器。
	/// </summary>
	public class CopyEnemyHpTrigger : EngineExeTrigger
	{
		public EngineHero hero;
		/// <summary>
		/// Threshold compared against current hp divided by max hp; the test is strict, so a ratio
		/// exactly equal to it does not fire.
		/// </summary>
		float triggerHp;	// 触发血量

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			int copey_enemy_id = 0;
			if(!int.TryParse(vals["copy_enemy_id"], out copey_enemy_id))
			{
				if (UnityEngine.Debug.logger.logEnabled)
				{
					CysaVel.LogFact.Inst().LogError("严重错误！copy_enemy_id数据转换失败。 heroId=" + (hero != null ? hero.heroId.ToString() : "null") + "  level=" + (hero != null ? hero.level.ToString() : "null") + " ，触发器信息 act_id=" + owner.modelData.act_id + "  " + owner.modelData.trig_id);
				}
				return;
			}

			if (!float.TryParse (vals ["hp"], out triggerHp))
			{
				if (UnityEngine.Debug.logger.logEnabled)
				{
					CysaVel.LogFact.Inst().LogError("严重错误！hp 数据转换失败。 heroId=" + (hero != null ? hero.heroId.ToString() : "null") + "  level=" + (hero != null ? hero.level.ToString() : "null") + " ，触发器信息 act_id=" + owner.modelData.act_id + "  " + owner.modelData.trig_id);
				}
				return;
			}

			hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId (copey_enemy_id);
			if(hero != null)
			{
				hero.onPostDamageHandler += OnHeroHpChange;
			}
			else
			{
				CysaVel.LogFact.Inst().LogWarning("error! CopyEnemyHpTrigger can not find copy_enemy_id:" + copey_enemy_id + " !");
				Trigger();
			}
		}


		public void OnHeroHpChange(EngineExportOnceData package, ExportValue hp)
		{
			if ((float)(hero.heroAttribtueManager.hp / hero.heroAttribtueManager.maxHp.value) < triggerHp)
			{
				hero.onPostDamageHandler -= OnHeroHpChange;
				Trigger();
			}
		}

		public override void Clear()
		{
			if (hero != null)
			{
				hero.onPostDamageHandler -= OnHeroHpChange;
			}
			base.Clear();
		}
	}
}
