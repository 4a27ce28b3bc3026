/*
 * Passes when the player is in the configured scene and standing near a configured scene point. It
 * resolves the point's position through the scene's resource id and then compares straight-line
 * distance.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class GruideExeScenePoint : GuideExeCondition
	{
		public GruideExeScenePoint ()
		{}
		public override bool CheckCondition ()
		{
			// The scene id is checked first, and the remaining arguments are only parsed when it
			// matches.
			if (SceneManager.Instance.m_roomData.sceneID == int.Parse (vals ["sceneId"])) {
				int sceneId = SceneManager.Instance.m_roomData.sceneID;
				int scene_pointId = int.Parse (vals ["scene_pointId"]);
				float distance = float.Parse (vals ["distance"]);
				// Scene points are keyed by the scene's resource id and the point id, not by the
				// scene id itself.
				string senceResId = DictDataManager.Instance.dictScene.GetModel (sceneId).sence_res_id;
				DictScenePointManager.Model modelData = DictScenePointManager.Instance.GetModel (senceResId, scene_pointId);
				Vector3 targetPos = new Vector3 (modelData.positionx, modelData.PositionY, modelData.positionz);
                Vector3 heroPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position;
                // Strictly less than: with distance "3", a hero 2.5 units away passes and one
                // exactly 3 units away does not.
                if (Vector3.Distance(heroPos, targetPos) < distance)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else {
				return false;
			}
		}
	}
}
