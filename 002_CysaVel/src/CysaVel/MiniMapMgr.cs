/*
 * A lazily created singleton that binds a minimap prefab to the current scene. Callers assign
 * rootGo and set targetGo through SetTargetPlayer, then call Show. Show finds the NJGMap and
 * UIMiniMap components under the root and runs GenMapTextureManully. That method loads the area
 * texture chosen from the current scene's world-area row and points the minimap at the target. It
 * then builds bounds from two scene points plus table overrides, regenerates the map and tags the
 * target as the local player. targetGo must be set before Show; otherwise generation stops right
 * after the texture is assigned.
 */
using System;
using UnityEngine;
using CysaVel;

//体专为小地图赋地图材质

namespace CysaVel
{
    /// <summary>
    /// 小地图显示和操纵的接口类
    /// </summary>
    public class MiniMapMgr
    {
        public NJGMap njgmap = null;
        public UIMiniMap minimap = null;
        GameObject m_rootGo = null;
        /// <summary>
        /// Backing field for Inst; it is created on first access and nothing here resets it.
        /// </summary>
        static MiniMapMgr inst = null;
        /// <summary>
        /// the target player to show miniMap
        /// </summary>
        public GameObject targetGo = null;

        /// <summary>
        /// Singleton. 外界得到类的唯一实例的单实例接口
        /// </summary>
        public static MiniMapMgr Inst
        {
            get
            {
                // The first read of Inst builds the instance, and every later read returns that
                // same object.
                if (null == inst)
                {
                    inst = new MiniMapMgr();
                }

                return inst;
            }
        }

        /// <summary>
        /// the root gameObject of minimap resource
        /// </summary>
        public GameObject rootGo
        {
            get
            {
                return m_rootGo;
            }

            set
            {
                m_rootGo = value;
            }
        }

        /// <summary>
        /// show minimap
        /// </summary>
        public void Show()
        {
            // Without a root there is nothing to search, so njgmap and minimap keep whatever
            // values they had before.
            if (null == m_rootGo)
            {
                LogFact.Inst().LogWarning("warning! Show minimap failed.");
                return;
            }

            // Each lookup searches the root and its children and takes the first matching
            // component it finds.
            njgmap = m_rootGo.GetComponentInChildren<NJGMap>();

            minimap = m_rootGo.GetComponentInChildren<UIMiniMap>();

            // Automatic texture generation is turned off because GenMapTextureManully assigns a
            // texture loaded from Resources instead.
            njgmap.generateAtStart = true;
            njgmap.generateMapTexture = false;

            // Must come after both lookups, since GenMapTextureManully writes to njgmap and
            // minimap.
            GenMapTextureManully("");
        }

        /// <summary>
        /// set the find path tracker gameObject.
        /// </summary>
        /// <param name="playerGo"></param>
        public void SetTrackMark(GameObject playerGo, EMapFlagType flagType)
        {
            NJGMapItem item = null;
            // An existing NJGMapItem on playerGo or its children is reused, so repeated calls do
            // not stack components; one is added to playerGo only when none exists.
            if (null == (item = playerGo.GetComponentInChildren<NJGMapItem>()))
            {
                item = playerGo.AddComponent<NJGMapItem>();
            }

            // The enum's numeric value is stored as the item type; GenMapTextureManully passes
            // eLocalPlayer.
            item.type = (int)flagType;
        }

        /// <summary>
        /// the interface of set minimap's focus player
        /// </summary>
        /// <param name="aTargetGo"> the target player game object</param>
        public void SetTargetPlayer(GameObject aTargetGo)
        {
            // targetGo is stored even when minimap is not found yet, so a later Show still picks
            // it up.
            targetGo = aTargetGo;

            if (null != targetGo && null != minimap)
            {
                minimap.target = targetGo.transform;
            }
        }

        /// <summary>
        /// gen the minimap texture
        /// </summary>
        /// <param name="a">the mesh name</param>
        void GenMapTextureManully(string a)
        {
            #region 配置world地图
            // The path starts as a fixed default; with current scene data it becomes the prefix
            // plus the world-area row's mapImage for that sence_id, e.g. mapImage "abc" gives
            // "NoAtlasPicture/AreaMap/abc".
            var mmoSceneData = SceneManager.Instance.GetCurMmoSceneData();
            var TexturePath = "NoAtlasPicture/AreaMap/jinjundaying";//默认使用校场的地图
            DictWorldAreaMap.Model worldMapData = null;
            if (mmoSceneData != null)
            {
                var sceneId = mmoSceneData.sence_id;
                worldMapData = DictDataManager.Instance.dictWorldAreaMap.GetModel(sceneId);
                TexturePath = "NoAtlasPicture/AreaMap/" + worldMapData.mapImage;

            }

            // Resources.Load yields null when no asset is at the path, and the same texture goes
            // to both fields of the shared NJGMap instance.
            Texture2D areaMapTexture = (Texture2D)Resources.Load(TexturePath);
            NJGMap.instance.mapTexture = areaMapTexture;
            NJGMap.instance.userMapTexture = areaMapTexture;
            #endregion 配置world地图


            #region // all：显示相关赋值
            // The texture above is assigned even without a target; bounds, regeneration and the
            // track mark all need targetGo.
            if (null == targetGo)
            {
                LogFact.Inst().LogWarning("error! targetGo==null, GenMapTextureManully failed!");
                return;
            }
            // Requires Show to have found a UIMiniMap, since minimap is written here directly.
            minimap.target = targetGo.transform;


            string sceneName = SceneResMgr.Inst.GetCurMainSceneName();
            // Scene points 9001 and 9002 of the current main scene are used as the lower-left and
            // upper-right corners of the shown area.
            DictScenePointManager.Model modelLeftDown = DictScenePointManager.Instance.GetModel(sceneName, 9001);
            // With the lower-left point present, custom bounds are built; without it,
            // setBoundsManually is cleared so NJGMap computes its own bounds.
            if (modelLeftDown != null)
            {
                Vector3 vtLeftDown = new Vector3(modelLeftDown.positionx, modelLeftDown.PositionY, modelLeftDown.positionz);

                DictScenePointManager.Model modelRightUp = DictScenePointManager.Instance.GetModel(sceneName, 9002);

                Vector3 vtRightUp = new Vector3(modelRightUp.positionx, modelRightUp.PositionY, modelRightUp.positionz);

                Vector3 center = GetCenterPoint(vtLeftDown, vtRightUp);
                // For corners (0,0,0) and (200,10,100) the center is (100,5,50) and, without table
                // overrides, the size is (200,80,100).
                Vector3 size = GetSize(vtLeftDown, vtRightUp);
                if (size != Vector3.zero)
                {
                    njgmap.setBoundsManually = true;

                    // Only the y of the computed center is kept; x and z come from the row's
                    // miniMapOffsetX and miniMapOffsetY.
                    njgmap.customBoundsCenter = new Vector3((float)worldMapData.miniMapOffsetX, center.y, (float)worldMapData.miniMapOffsetY);

                    njgmap.customBounds = size;
                    // GenerateMap runs only in the custom-bounds branch, while UpdateBounds below
                    // runs on every path that reaches it.
                    NJGMap.instance.GenerateMap();
                }
            }
            else
            {
                njgmap.setBoundsManually = false;
            }
            NJGMap.instance.UpdateBounds();

            // The target is marked again on each generation; SetTrackMark reuses its existing
            // item.
            SetTrackMark(targetGo, EMapFlagType.eLocalPlayer);

            #endregion
        }

        /// <summary>
        /// 根据左下角和右上角的两个坐标计算小地图显示区域的中心点坐标
        /// </summary>
        /// <param name="lbPt"></param>
        /// <param name="rtPt"></param>
        /// <returns></returns>
        Vector3 GetCenterPoint(Vector3 lbPt, Vector3 rtPt)
        {
            // Midpoint of the corners, e.g. (0,0,0) and (10,4,20) give (5,2,10).
            return lbPt + (rtPt - lbPt) * 0.5f;
        }

        /// <summary>
        /// 根据左下角和右上角的两个坐标计算小地图显示区域的Size，size是小地图显示区域包围盒的尺寸
        /// </summary>
        /// <param name="lbPt"></param>
        /// <param name="rtPt"></param>
        /// <returns></returns>
        Vector3 GetSize(Vector3 lbPt, Vector3 rtPt)
        {
            Vector3 size = Vector3.zero;
            size = rtPt - lbPt;
            // x and z spans are made positive so corner order does not matter, e.g. (10,0,0) to
            // (0,0,20) gives x 10 and z 20; y becomes a fixed height of 80.
            size.x = Math.Abs(size.x);
            size.z = Math.Abs(size.z);
            size.y = 80;

            // When scene data exists and its row has a non-zero sizeX, the row's sizeX and sizeY
            // replace the x and z spans; sizeY feeds z, just as miniMapOffsetY feeds the center's
            // z.
            var mmoSceneData = SceneManager.Instance.GetCurMmoSceneData();
            DictWorldAreaMap.Model worldMapData = null;
            if (mmoSceneData != null)
            {
                var sceneId = mmoSceneData.sence_id;
                worldMapData = DictDataManager.Instance.dictWorldAreaMap.GetModel(sceneId);
                if (worldMapData.sizeX != 0)
                {
                    size.x = (float)worldMapData.sizeX;
                    size.z = (float)worldMapData.sizeY;
                }

            }

            return size;
        }
    }
}
