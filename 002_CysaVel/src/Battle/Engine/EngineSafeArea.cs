/*
 * Builds one scene safe area from table data. The constructor fixes the area's center and facing
 * from a scene point. DetectHeroInSpace tests a hero against a circle or a rectangle, chosen by
 * the row's areaType. Ready and Clear switch isDetect on and off.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class EngineSafeArea
    {
        private int id;
        private Vector3 forward;
        private bool isDetect;
        private EngineManager manager;
        public Vector3 centerPos;
        public EngineSafeArea(EngineManager manager, int id)
        {
            this.id = id;
            this.manager = manager;
            // Needs manager.roomData.senceData to resolve, so the room's senceID must be set
            // before this constructor runs.
            var posModel = DictScenePointManager.Instance.GetModel(manager.roomData.senceData.sence_res_id, modelData.position_id);
            centerPos = new Vector3(posModel.positionx, posModel.PositionY, posModel.positionz);
            forward = CommonUtil.EulerTVector(posModel.eluery);
        }

        public DictSceneSafeArea.Model modelData
        {
            get
            {
                return DictDataManager.Instance.dictSceneSafeArea.GetModel(id);
            }
        }

        public void Ready()
        {
            this.isDetect = true;
        }

        public void Clear()
        {
            this.isDetect = false;
        }

        /// <summary>
        /// areaType 0 tests a circle of radiu around centerPos and passes in the hero's radius.
        /// Type 1 tests a length by width rectangle along forward, and any other type returns
        /// false.
        /// </summary>
        public bool DetectHeroInSpace(EngineHero hero)
        {
            if (this.modelData.areaType == 0)
            {
                if (CommonUtil.PointIn360Circle(hero.LocalPosition, hero.radius, this.centerPos, this.modelData.radiu))
                {
                    return true;
                }
                return false;
            }
            else if (modelData.areaType == 1)
            {
                if (CommonUtil.PointInRect(hero.LocalPosition, 0, this.forward, this.centerPos, this.modelData.length, this.modelData.width))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Draws the radiu sphere for every area type, rectangles included.
        /// </summary>
        internal void OnDrawGizmos()
        {
            Gizmos.color = new Color(1, 1, 0, 1.0f);
            Gizmos.DrawWireSphere(this.centerPos, (float)this.modelData.radiu);
        }
    }
}
