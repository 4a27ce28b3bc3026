/*
 * Fires once when the PVE enemy chosen by copy_enemy_id moves into a rectangle placed at a scene
 * point. Ready reads the point, width and length from vals and subscribes to that enemy's
 * position-change event. Each new position is passed to CommonUtil.PointInRect, and a hit
 * unsubscribes the handler and calls Trigger. Clear unsubscribes if the step ends first, and a
 * missing enemy leaves the trigger silent.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class CopyEnemyEnterSquareTrigger : EngineExeTrigger
    {
        public Vector3 source_pos;
        public float width;
        public float length;
        public EngineHero hero;

        public CopyEnemyEnterSquareTrigger()
        {
        }

        public override void Ready(OnTrigger triggerFun)
        {
            base.Ready(triggerFun);
            DictScene.Model sceneInfo = DictDataManager.Instance.dictScene.GetModel(SceneManager.Instance.m_roomData.sceneID);
            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(sceneInfo.sence_res_id, int.Parse(vals["target_position_id"]));
            source_pos = new Vector3(point.positionx, 0, point.positionz);
            width = float.Parse(vals["width"]);
            length = float.Parse(vals["length"]);

            int copy_enemy_id = int.Parse(vals["copy_enemy_id"]);
            hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(copy_enemy_id);

            if (hero != null)
            {
                hero.onPostHeroPosChanged += OnMainHeroPositionChange;
            }
        }

        public void OnMainHeroPositionChange(EngineHero hero, Vector3 source, Vector3 target)
        {
            // hero here is the event's argument, which shadows the field, so its Forward is read
            // at the moment of the move.
            if (CommonUtil.PointInRect(target, 0f, hero.Forward, source_pos, length, width))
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
