/*
 * Fires when any attacker in the room dies: Ready subscribes to every attacker's post-death event.
 * A death unsubscribes only that hero, so further deaths call Trigger again until Clear removes
 * the rest.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 队伍死亡
	/// </summary>
	public class PVEMemberDeadTrigger : EngineExeTrigger
	{
		public PVEMemberDeadTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			foreach(EngineHero hero in SceneManager.Instance.m_roomData.attacker)
			{
				hero.onPostDeadHandler += OnHeroDead;
			}
		}


		public void OnHeroDead(EngineHero killer, EngineHero deader)
		{
			deader.onPostDeadHandler -= OnHeroDead;
			Trigger ();
		}

		public override void Clear ()
		{
			foreach(EngineHero hero in SceneManager.Instance.m_roomData.attacker)
			{
				hero.onPostDeadHandler -= OnHeroDead;
			}
			base.Clear ();
		}
	}

}
