/*
 * Fires once when the PVE enemy chosen by copy_enemy_id moves within radiu of a scene point. Ready
 * looks up the point from the current room's scene resource and target_position_id, then
 * subscribes to that enemy's position-change event. The handler tests each new position and
 * unsubscribes before calling Trigger. If no enemy matches, nothing is subscribed and the trigger
 * never fires.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class CopyEnemyEnterSpaceTrigger : EngineExeTrigger
    {
        public Vector3 source_pos;
        public float radiu;
        public EngineHero hero;

        public CopyEnemyEnterSpaceTrigger()
        {
        }

        public override void Ready(OnTrigger triggerFun)
        {
            base.Ready(triggerFun);
            DictScene.Model sceneInfo = DictDataManager.Instance.dictScene.GetModel(SceneManager.Instance.m_roomData.sceneID);
            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(sceneInfo.sence_res_id, int.Parse(vals["target_position_id"]));
            // Y is set to 0, so only the X and Z of the configured point are used.
            source_pos = new Vector3(point.positionx, 0, point.positionz);
            radiu = float.Parse(vals["radiu"]);

            int copy_enemy_id = int.Parse(vals["copy_enemy_id"]);
            hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(copy_enemy_id);

            if (hero != null)
            {
                hero.onPostHeroPosChanged += OnMainHeroPositionChange;
            }
        }

        public void OnMainHeroPositionChange(EngineHero hero, Vector3 source, Vector3 target)
        {
            // The helper's result is tested against radiu squared; for example, radiu 3 gives a
            // threshold of 9.
            if (CommonUtil.SqrtDistanceNoY(source_pos, target) <= radiu * radiu)
            {
                hero.onPostHeroPosChanged -= OnMainHeroPositionChange;
                Trigger();
            }
        }

        public override void Clear()
        {
            if (hero != null)
            {
                hero.onPostHeroPosChanged -= OnMainHeroPositionChange;
            }
            base.Clear();
        }
    }
}
