/*
 * Mirrors the enemy-born condition for the wave-dead event. Ready subscribes, a matching copy id
 * and order latch the flag to true and unsubscribe, and Clear resets the flag and removes the
 * handler.
 */
using System;

namespace CysaVel
{
	public class GuideExeCopyOrderEnemyDead : GuideExeCondition
	{
		private bool m_isCondition;
		public GuideExeCopyOrderEnemyDead ()
		{
			
		}
		public override bool CheckCondition ()
		{
			return m_isCondition;
		}
		
		public override void Ready (OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
		}
		public void OnOrderOver(object msg)
		{
			// Events that don't match leave the flag false. After a match no further events reach
			// this handler, so the true value stays until Clear.
			m_isCondition = false;
			SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle e = msg as SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle;
			if (SceneManager.Instance.m_roomData.copyId == int.Parse(vals["copyId"]) && e.order == int.Parse(vals["Order"]))
			{
				SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
				m_isCondition = true;
				
			}
				
		}
		public override void Clear ()
		{
			m_isCondition = false;
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, OnOrderOver);
			base.Clear ();
		}
	}
}
