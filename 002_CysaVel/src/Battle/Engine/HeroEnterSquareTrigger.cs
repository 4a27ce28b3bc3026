/*
 * Fires when the main hero enters a rectangle anchored at a fixed scene point. Ready reads the
 * point for the current scene and souce_position_id and takes its position with y set to 0. It
 * turns the point's eluery value into a direction with EulerTVector, then reads width and length
 * and subscribes to main-hero moves.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 主角进入矩形范围触发器
	/// </summary>
	public class HeroEnterSquareTrigger : EngineExeTrigger
	{
		public UnityEngine.Vector3 source_pos;
		public UnityEngine.Vector3 source_dir;
		public float width;
		public float length;

		public HeroEnterSquareTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel (SceneManager.Instance.m_roomData.sceneID);
			DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel (sceneModel.sence_res_id, int.Parse (vals ["souce_position_id"]));
			source_pos = new UnityEngine.Vector3 (point.positionx, 0f, point.positionz);
			source_dir = CommonUtil.EulerTVector (point.eluery);
			width = float.Parse (vals ["width"]);
			length = float.Parse (vals ["length"]);
			SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged += OnMainHeroPositionChange;
		}

		public void OnMainHeroPositionChange(UnityEngine.Vector3 source, UnityEngine.Vector3 target)
		{
			// Each move tests the new position against the rectangle; the first hit unsubscribes
			// and fires, and later moves are not seen.
			if (CommonUtil.PointInRect (target, 0f, source_dir, source_pos, length, width))
			{
				SceneManager.Instance.m_battleEngine.onPostMainHeroPosChanged -= OnMainHeroPositionChange;
				Trigger ();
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
