/*
 * Fires when the enemy group with the configured order is announced as born. Ready registers for
 * that scene event. On each event, the handler parses order from vals; on a match it unregisters
 * and fires, while other orders are ignored and listening continues.
 */
using System;

namespace Battle.Engine
{
	/// <summary>
	/// 敌方动作触发
	/// </summary>
	public class OrderEnemyBornTrigger : EngineExeTrigger
	{
		public OrderEnemyBornTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			CysaVel.SceneEventManager.Register (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
		}

		public void OnOrderBorn(object msg)
		{
			CysaVel.SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle evt = msg as CysaVel.SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle;
			// Parsed on every event, so a malformed order throws only when the first event
			// arrives.
			int order = int.Parse (vals ["order"]);
			if (evt.order == order) 
			{
				CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
				Trigger ();
			}
		}



		public override void Clear ()
		{
			CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
			base.Clear ();
		}
	}
}
