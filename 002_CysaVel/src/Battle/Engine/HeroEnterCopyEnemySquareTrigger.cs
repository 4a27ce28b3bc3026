/*
 * Fires when the main hero steps into a rectangle of the configured length and width. The
 * rectangle is placed at any enemy bound to the owning unit and turned by that enemy's facing. The
 * check runs on every main-hero move, and the first match unsubscribes and fires.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 主角进入绑定敌人的矩形范围触发器
	/// </summary>
	public class HeroEnterCopyEnemySquareTrigger : EngineExeTrigger
	{
		public float width;
		public float length;

		public HeroEnterCopyEnemySquareTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			width = float.Parse (vals ["width"]);
			length = float.Parse (vals ["length"]);
			SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged += OnMainHeroPositionChange;
		}

		public void OnMainHeroPositionChange(UnityEngine.Vector3 source, UnityEngine.Vector3 target)
		{
			// Requires the owning step's unit to be an EngineCopyEnemyExeUnit; bound enemies are
			// read on each move, so their current positions and facing are used.
			CysaVel.EngineCopyEnemyExeUnit unit = (CysaVel.EngineCopyEnemyExeUnit)owner.owner.unit;
			foreach (EngineHero hero in unit.bindHeros)
			{
				if (CommonUtil.PointInRect (target, 0f, hero.Forward, hero.LocalPosition, length, width))
				{
					SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged -= OnMainHeroPositionChange;
					Trigger ();
					return;
				}
			}
		}

		public override void Clear ()
		{
			if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null)
			{
				SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged -= OnMainHeroPositionChange;
			}
			base.Clear ();
		}
	}
}
