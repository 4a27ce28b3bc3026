/*
 * Maps trigger type strings from the data tables to trigger classes and builds initialised
 * triggers from table rows. Type strings are matched exactly as written, so the data must use the
 * same spellings; a null or unknown type yields an ImmediateTrigger. Note that enemy_dead maps to
 * the order-based death trigger, while copy_enmey_dead maps to EnemyDeadTrigger.
 */
namespace Battle.Engine
{
	public class TriggerFactory
	{
		public TriggerFactory ()
		{
		}

		public static EngineExeTrigger GetTrigger(string type, string sub_type = "")
		{
			if (type != null) {
				switch (type) {
					case "enemy_dead":
						return new OrderEnemyDeadTrigger ();
					case "hero_enter_space":
						return new HeroEnterSpaceTrigger ();
					case "enemy_born":
						return new OrderEnemyBornTrigger ();
					case "copy_enmey_enter_space":
						return new CopyEnemyEnterSpaceTrigger ();
					case "copy_enemy_enter_square":
						return new CopyEnemyEnterSquareTrigger ();
					case "copy_enmey_dead":
						return new EnemyDeadTrigger ();
					case "time_pass":
						return new TimePassTrigger ();
					case "pve_team_dead":
						return new PVEMemberDeadTrigger ();
					case "hero_enter_square":
						return new HeroEnterSquareTrigger ();
					case "copy_enmey_hp":
						return new CopyEnemyHpTrigger ();
					case "scene_resource_load_done":
						return new SceneResourceLoadDone ();
					case "dialog_end":
						return new DialogEndTrigger ();
					case "copy_ainm_end":
						return new CopyAnimEndTrigger ();
					case "role_born":
						return new RoleBornTrigger ();
					case "hero_enter_bind_copy_enemy_space":
						return new HeroEnterCopyEnemySpaceTrigger ();
					case "hero_enter_bind_copy_enemy_square":
						return new HeroEnterCopyEnemySquareTrigger ();
					case "actor_play_skill":
						return new ActorPlaySkillTrigger ();
					case "actor_in_state":
						        return new ActorInStateTrigger ();
				}
			}
			return new ImmediateTrigger ();
		}


		public static EngineExeTrigger GetInitTrigger(DictDataManager dictManager, int triggerID)
		{
			// Ids of 0 or below, and ids missing from the trigger table, give null rather than a
			// trigger; otherwise the row's trigger_type picks the class and InitData applies the
			// row.
			if (triggerID <= 0) {
				return null;
			}
			DictTrigger.Model model = dictManager.dictTrigger.GetModel (triggerID);
			if(model == null)
			{
				return null;
			}
			EngineExeTrigger trigger = GetTrigger (model.trigger_type);
			if (trigger == null)
			{
				return null;
			}
			trigger.InitData (model);
			return trigger;
		}
	}
}
