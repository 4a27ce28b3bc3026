/*
 * Fires when a role is born whose copy enemy id matches the configured one. A configured id of 0
 * instead accepts any id bound to the owning unit, which must be an EngineCopyEnemyExeUnit. A
 * match unregisters before firing, and Clear unregisters if none came.
 */
using System;

namespace Battle.Engine
{
	/// <summary>
	/// 角色出生触发器
	/// </summary>
	public class RoleBornTrigger : EngineExeTrigger
	{
		public RoleBornTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			CysaVel.SceneEventManager.Register (CysaVel.SceneEvent.Type.SEvt_LS_RoleBorn, OnRoleBorn);
		}

		public override void Clear ()
		{
			CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.SEvt_LS_RoleBorn, OnRoleBorn);
			base.Clear ();
		}

		void OnRoleBorn(CysaVel.SceneEvent msg)
		{
			// Parsed on each event, so a bad copy_enemy_id throws at the first born event rather
			// than in Ready.
			int copy_enemy_id = int.Parse (vals ["copy_enemy_id"]);
			SEvt_LS_RoleBorn evt = (SEvt_LS_RoleBorn)msg;
			if (copy_enemy_id == evt.copy_enemy_id)
			{
				CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.SEvt_LS_RoleBorn, OnRoleBorn);
				Trigger ();
			}
			else if (copy_enemy_id == 0)
			{
				CysaVel.EngineCopyEnemyExeUnit unit = (CysaVel.EngineCopyEnemyExeUnit)owner.owner.unit;
				if (unit.bindCopyEnemyID.Contains (evt.copy_enemy_id))
				{
					CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.SEvt_LS_RoleBorn, OnRoleBorn);
					Trigger ();
				}
			}
		}
	}
}
