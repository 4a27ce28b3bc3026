/*
 * Fires when the main hero moves within a radius of any enemy bound to the owning unit. Ready
 * stores the squared radius and subscribes to main-hero position changes; each move checks every
 * bound enemy and fires on the first one in range.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 主角进入绑定敌人的圆形范围触发器
	/// </summary>
	public class HeroEnterCopyEnemySpaceTrigger : EngineExeTrigger
	{
		public float radiuSqrt;

		public HeroEnterCopyEnemySpaceTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			radiuSqrt = float.Parse (vals ["radiu"]);
			// The range test uses the squared radius, e.g. radiu 5 gives 25.
			radiuSqrt *= radiuSqrt;
			SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged += OnMainHeroPositionChange;
		}

		public void OnMainHeroPositionChange(UnityEngine.Vector3 source, UnityEngine.Vector3 target)
		{
			// The owning step's owner must hold an EngineCopyEnemyExeUnit, or this cast throws.
			CysaVel.EngineCopyEnemyExeUnit unit = (CysaVel.EngineCopyEnemyExeUnit)owner.owner.unit;
			foreach (EngineHero hero in unit.bindHeros)
			{
				if (CommonUtil.SqrtDistanceNoY (hero.LocalPosition, target) <= radiuSqrt)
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
