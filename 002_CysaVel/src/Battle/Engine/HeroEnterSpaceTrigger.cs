/*
 * Fires when the main hero comes within a radius of a fixed scene point. Ready looks the point up
 * by the current scene's resource id and souce_position_id and stores it with y set to 0. It then
 * squares the radius and subscribes to main-hero moves; the first move inside the circle
 * unsubscribes and fires.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 主角进入圆形范围触发器
	/// </summary>
	public class HeroEnterSpaceTrigger : EngineExeTrigger
	{
		public UnityEngine.Vector3 source_pos;
		public float radiuSqrt;

		public HeroEnterSpaceTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel (SceneManager.Instance.m_roomData.sceneID);
			DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel (sceneModel.sence_res_id, int.Parse (vals ["souce_position_id"]));
			source_pos = new UnityEngine.Vector3 (point.positionx, 0f, point.positionz);
			radiuSqrt = float.Parse (vals ["radiu"]);
			radiuSqrt *= radiuSqrt;
			SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged += OnMainHeroPositionChange;
		}

		public void OnMainHeroPositionChange(UnityEngine.Vector3 source, UnityEngine.Vector3 target)
		{
			if (CommonUtil.SqrtDistanceNoY (source_pos, target) <= radiuSqrt)
			{
				SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged -= OnMainHeroPositionChange;
				Trigger ();
			}
		}

		public override void Clear ()
		{
			// Unsubscribes only while a player actor exists in the battle view.
			if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null)
			{
				SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged -= OnMainHeroPositionChange;
			}
			base.Clear ();
		}
	}
}
