/*
 * Fires when the enemy group with the configured order is reported dead. Ready registers for that
 * scene event. On each event, the handler parses order from vals and compares it with the event's
 * order; other orders are ignored and listening continues.
 */
using System;

namespace Battle.Engine
{
	/// <summary>
	/// 敌方动作触发
	/// </summary>
	public class OrderEnemyDeadTrigger : EngineExeTrigger
	{
		public OrderEnemyDeadTrigger ()
		{
		}


		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			CysaVel.SceneEventManager.Register (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
		}

		public void OnOrderOver(object msg)
		{
			CysaVel.SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle evt = msg as CysaVel.SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle;
			int order = int.Parse (vals ["order"]);
			if (evt.order == order) 
			{
				// Unregisters before firing so a later death event for the same order does not
				// fire again.
				CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
				Trigger ();
			}
		}

		public override void Clear ()
		{
			CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
			base.Clear ();
		}
	}
}
