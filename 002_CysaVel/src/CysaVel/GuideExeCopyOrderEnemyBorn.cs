/*
 * Becomes true once the battle reports the configured enemy wave being born in the configured
 * copy. Ready subscribes to the born event, the handler latches the flag and unsubscribes on a
 * match, and Clear unsubscribes and resets. CheckCondition only reads the flag, so it cannot pass
 * before Ready has run.
 */
using System;

namespace CysaVel
{
	public class GuideExeCopyOrderEnemyBorn : GuideExeCondition
	{
		private bool m_isCondition;
		public GuideExeCopyOrderEnemyBorn ()
		{
			
		}
		public override bool CheckCondition ()
		{
			return m_isCondition;
		}
		
		public override void Ready (OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
		}
		public void OnOrderBorn(object msg)
		{
			// Every event that arrives clears the flag first, but after a match the handler is
			// unsubscribed, so the true value holds until Clear.
			m_isCondition = false;
			SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle e = msg as SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle;
			// Both the current copy id and the event's order must match. The arguments are parsed
			// again on every event.
			if (SceneManager.Instance.m_roomData.copyId == int.Parse(vals["copyId"]) && e.order == int.Parse(vals["Order"]))
			{
				SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
				m_isCondition =  true;
			}
				
		}
		public override void Clear ()
		{
			m_isCondition = false;
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnOrderBorn);
			base.Clear ();
		}
	}
}
