/*
 * Applies per-scene graphics settings from the DictScene table, indexed by a quality level 0..2:
 * effect radius, anti-aliasing, camera far planes, LOD bias, fog, terrain detail, anisotropic
 * filtering, texture limit, camera pitch limit, SECTR load size and shadow light. Setting does the
 * work in a TimerFactory callback rather than immediately. Start registers OnPerfLvChg with
 * PerfMgrFact so that a performance-level change re-applies the settings for the current MMO
 * scene, and Shutdown removes that registration. GetCurQuality converts the performance level into
 * the 0-based index used for every per-level array in the table row.
 */
using System;
using System.Linq;

using UnityEngine;

namespace CysaVel
{
    public class SceneSettingMgr
    {
        static SceneSettingMgr inst;
        float m_effectReadius = 0f;
        private SceneSettingMgr() { }

        /// <summary>
        /// Read-only. It is written only by the Setting callback and stays 0 until that callback
        /// has run.
        /// </summary>
        public float effectRadius
        {
            get
            {
                return this.m_effectReadius;
            }
        }
         
        public static SceneSettingMgr Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new SceneSettingMgr();
                }
                return inst;
            }
        }

        /// <summary>
        /// Start and Shutdown must be paired. Both call OnLvChange with the same handler, using
        /// true to register and false to unregister.
        /// </summary>
        public void Start() { PerfMgrFact.Inst().OnLvChange(OnPerfLvChg, true); }
        public void Shutdown() { PerfMgrFact.Inst().OnLvChange(OnPerfLvChg, false); }

        /// <summary>
        /// qualityLv is captured by the timer delegate, and the -1 default is resolved inside it.
        /// The level used is therefore the one current when the timer fires, not when Setting was
        /// called.
        /// </summary>
        public void Setting(int scene_id, int qualityLv = -1)
        {
            // The work is deferred through a timer created with a 2000 value, so the settings
            // apply after that delay and not during this call.
            TimerFactory.GetInstance().CreateAndStart(2000, delegate(string a)
            {
                DictScene.Model model = DictDataManager.Instance.dictScene.GetModel(scene_id);
                // Only cam_far is checked for three entries; the other per-level arrays are then
                // indexed on the assumption that they match it. A missing row or a short cam_far
                // leaves all settings unchanged.
                if (model == null || model.cam_far.Count < 3)
                {
                    return;
                }

                if (qualityLv == -1)
                {
                    // Example: a performance quality of 3 gives qualityLv 2, so every array below
                    // is read at index 2.
                    qualityLv = GetCurQuality();
                }
                // 特效半径
                m_effectReadius = (float)model.effect_rad[qualityLv];
                // 抗锯齿
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // Only iPhone players take the anti-alias value from the table; every other
                    // platform gets 0.
                    QualitySettings.antiAliasing = model.anti_alias[qualityLv];
                }
                else
                {
                    QualitySettings.antiAliasing = 0;
                }

                // 相机最大裁剪面
                if (null != SceneCameraMgr.Instance.sceneCamera)
                {
                    // Both cameras receive the same far plane from cam_far, and each is skipped if
                    // it is null.
                    SceneCameraMgr.Instance.sceneCamera.camera.farClipPlane = (float)model.cam_far[qualityLv];
                }
                // 主摄像机的最大裁剪面。
                if (null != SceneCameraMgr.Instance.pluginCamera)
                {
                    SceneCameraMgr.Instance.pluginCamera.camera.farClipPlane = (float)model.cam_far[qualityLv];
                }

                // LOD Bias
                QualitySettings.lodBias = (float)model.lod_bias[qualityLv];

                // 雾
                RenderSettings.fogStartDistance = (float)model.fog_min[qualityLv];
                // The fog range is set from fog_min and fog_max of the same level.
                RenderSettings.fogEndDistance = (float)model.fog_max[qualityLv];

                // 地形
                var terrains = Resources.FindObjectsOfTypeAll<Terrain>();
                // Resources.FindObjectsOfTypeAll also returns inactive objects, so terrains that
                // are currently disabled are updated too.
                for (int i = 0; i < terrains.Length; ++i)
                {
                    terrains[i].heightmapPixelError = model.pixel_err[qualityLv];
                    terrains[i].detailObjectDistance = (float)model.detail_dis[qualityLv];
                    terrains[i].detailObjectDensity = (float)model.detail_dens[qualityLv];

                    // drawTreesAndFoliage based on the detailObjectDistance & detailObjectDensity
                    if ((terrains[i].detailObjectDistance <= float.Epsilon)
                        || (terrains[i].detailObjectDensity <= float.Epsilon))
                    {
                        // Trees and foliage are turned off when either detail distance or detail
                        // density is effectively zero. For example, density 0 with distance 80
                        // still gives false.
                        terrains[i].drawTreesAndFoliage = false;
                    }
                    else
                    {
                        terrains[i].drawTreesAndFoliage = true;
                    }
                }

                // 各向异性过滤
                switch (qualityLv)
                {
                    // Levels 0..2 all set the shader LOD cap to 600. Any other level leaves
                    // filtering and the LOD cap unchanged.
                    case 0:
                        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                        Shader.globalMaximumLOD = 600;
                        break;
                    case 1:
                        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
                        Shader.globalMaximumLOD = 600;
                        break;
                    case 2:
                        QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                        Shader.globalMaximumLOD = 600;
                        break;
                    default:
                        break;
                }

                // 贴图降低精度
                switch (qualityLv)
                {
                    case 0:
                        // A masterTextureLimit of 2 drops two mip levels, so the lowest level
                        // renders textures at a quarter of their resolution. Levels 1 and 2 use
                        // full resolution.
                        QualitySettings.masterTextureLimit = 2;
                        break;
                    case 1:
                        QualitySettings.masterTextureLimit = 0;
                        break;
                    case 2:
                        QualitySettings.masterTextureLimit = 0;
                        break;
                    default:
                        break;
                }

                // camera
                switch (qualityLv)
                {
                    // The lowest level raises yMinLimit to 35, and levels 1 and 2 allow 0.
                    case 0:
                        // Null-checked like the far-plane lines above, so a missing scene
                        // camera is skipped at levels 0..2.
                        if (null != SceneCameraMgr.Instance.sceneCamera)
                            SceneCameraMgr.Instance.sceneCamera.yMinLimit = 35;
                        break;
                    case 1:
                    case 2:
                        if (null != SceneCameraMgr.Instance.sceneCamera)
                            SceneCameraMgr.Instance.sceneCamera.yMinLimit = 0;
                        break;
                    default:
                        break;
                }

                // SECTR Settings
                // SECTR region-loader：LoadSize
                float fSize = (float)model.sectr_size[qualityLv];
                // The loader region is square in x and z, with y set to 0. For example, a
                // sectr_size of 120 gives (120, 0, 120).
                SECTR_RegionLoaderFollower.Instance.loader.LoadSize = new Vector3(fSize, 0f, fSize);

                // 开关动态阴影
                Light light = FindShadowLight();
                // The shadow-light step is skipped when no light named "shadow_light" exists.
                // Levels outside 0..2 are not handled by this switch.
                if (null != light)
                {
                    switch (qualityLv)
                    {
                        case 0:
                        case 1:
                            ToggleShadowLight(light, false);
                            break;
                        case 2:
                            ToggleShadowLight(light, false);
                            break;
                    }
                }

                // The player object controller, if present, is told the final quality level last,
                // after every global setting has been applied.
                if(null != SceneManager.Instance.m_battleView.PlayerObjCtrl)
                {
                    SceneManager.Instance.m_battleView.PlayerObjCtrl.OnPerfLvChanged(qualityLv);
                }
            }, false, false, true);

        }

        /// <summary>
        /// Returns the first Light whose GameObject is named "shadow_light", searching inactive
        /// objects as well, or null if there is none.
        /// </summary>
        public Light FindShadowLight()
        {
            Light ret = null;
            // The result is cast with `as`, so a failed cast would leave lights null and Length
            // would throw.
            Light[] lights = Resources.FindObjectsOfTypeAll(typeof(Light)) as Light[];
            for (int index = 0; index < lights.Length; ++index)
            {
                if (lights[index].gameObject.name == "shadow_light")
                {
                    ret = lights[index];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// A parent named "shadow_light" is toggled together with the light itself. Any other
        /// parent is left alone.
        /// </summary>
        public void ToggleShadowLight(Light light, bool bEnable)
        {
            Transform parent = light.gameObject.transform.parent;
            // shadow_light 的父节点也要激活，不然动态阴影不起作用。
            if (null != parent && parent.gameObject.name == "shadow_light")
            {
                parent.gameObject.SetActive(bEnable);
            }
            light.gameObject.SetActive(bEnable);
            // The color and intensity below are applied whether bEnable is true or false.
            light.enabled = bEnable;
            // 光强不为0，不然反射就没了、borderLight也跟着没了。
            light.color = Color.black;
            light.intensity = 0.1f;
        }

        /// <summary>
        /// Always returns true in this code.
        /// </summary>
        public bool CanUseDynamicShadow()
        {
            return true;
        }

        // 根据低中高获得到的setting level 是1、2、3  此质量等级与model的最不上面的三种平台表的对应索引关系，应该都是从0开始：
        public int GetCurQuality()
        {
            // The performance level is mapped to a 1..3 quality and then shifted down by one. For
            // example, 1 gives 0, the lowest table column.
            int qualityLv = 0;
            int perfQuality = PerfMgrFact.Inst().PerfLvToQuality(PerfMgrFact.Inst().GetPerfLv());
            qualityLv = perfQuality - 1;
            
            return qualityLv;
        }

        // 设置过画质档次了。
        void OnPerfLvChg()
        {
            // stage 是异步执行。有可能之前的设置成功，但是stage还没有变过，若设置了MMO的东西，就导致天空盒、太阳异常。
            if (StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle)
            {
                // Setting is called with the default qualityLv of -1, so GetCurQuality is read
                // again when the timer fires.
                Inst.Setting(SceneManager.Instance.GetCurMmoSceneData().sence_id);
            }
        }
    }
}
