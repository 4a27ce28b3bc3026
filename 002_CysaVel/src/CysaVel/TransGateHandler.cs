/*
 * Runs a scene-transfer effect between stages. BeginTransferGate records the target scene and the
 * player's hero and ride ids, then loads the "loading" transition scene. On load, its
 * "RootTransEffect" object is kept across scene changes. If a TransGateHelper exists, a coroutine
 * signals it after 2 s, switches to the MMO battle stage 0.6 s later and shows progress UI.
 * OnSceneLoadFinish forwards the new scene's completion to the helper. DestoryTransGateScene
 * restores scene cameras, opens the home UI and destroys the effect root.
 */
using UnityEngine;
using System.Collections;
using Battle;
using System.Collections.Generic;
using ProtoBuf;
using CysaVel.UI;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace CysaVel
{
public class TransGateHandler
{
    private bool m_bTransBegin = false;
    private RenderTexture m_LastSceneRT  = null;

    private GameObject m_trans_gate_root = null;
    private TransGateHelper m_trans_gate_helper = null;

    private ViewMMOManager m_viewMMOManager = null;

    private string m_trans_scene_name = string.Empty;

    /// <summary>
    /// These start at -1. BeginTransferGate updates hero and ride only when a player controller
    /// exists, so otherwise they keep their previous values.
    /// </summary>
    public int m_HeroId = -1;
    public int m_RideResID = -1;
    public int m_SceneID = -1;

    public bool IsTransBegin
    {
        get { return m_bTransBegin; }
    }

    public RenderTexture LastSceneRT
    {
        get { return m_LastSceneRT; }
    }

    public void BeginTransferGate(int nSceneID)
    {
        m_SceneID = nSceneID;

        // Release frees the texture's GPU memory; Destroy then removes the object itself.
        if (null != m_LastSceneRT)
        {
            m_LastSceneRT.Release();
            MonoBehaviour.Destroy(m_LastSceneRT);
            m_LastSceneRT = null;
        }

        if(null!=SceneManager.Instance.m_battleView.PlayerObjCtrl)
        {
            m_HeroId = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.heroId;
            m_RideResID = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.heroRideManager.ResIdForTranGate;
        }

        // Cleared before loading so OnLoadTransSceneFinish fills them from the newly loaded scene.
        m_trans_gate_root = null;
        m_trans_gate_helper = null;
        m_bTransBegin = true;
        StartTransEffect();
    }

    private void CaptureSceneView()
    {

    }

    private void OnLoadTransSceneFinish(string name, object gm)
    {
        m_trans_scene_name = name;
        // GameObject.Find returns only active objects. DontDestroyOnLoad keeps the effect alive
        // through the stage change's scene load.
        m_trans_gate_root = GameObject.Find("RootTransEffect");

        if (null != m_trans_gate_root)
        {
            MonoBehaviour.DontDestroyOnLoad(m_trans_gate_root);
        }

        m_trans_gate_helper = GameObject.FindObjectOfType<TransGateHelper>();
        if (null != m_trans_gate_helper)
        {
            // The delayed stage change is started only when a helper is found; otherwise nothing
            // here leaves the transition scene.
            RunCoroutine.Run(DelayChangeStateToMMO(2.0f));
        }
    }

    private string GetCurrentTransSceneName()
    {

        // The result is never empty, so StartTransEffect always takes the scene-load branch.
        return "loading";
    }

    private void StartTransEffect()
    {
        string strSceneName = GetCurrentTransSceneName();
        if (!string.IsNullOrEmpty(strSceneName))
        {
            // 加载Scene
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadScene, strSceneName, OnLoadTransSceneFinish);
            ResLoadMgrFact.Inst().StartLoad();
        }
        else
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
        }
    }

    private IEnumerator DelayChangeStateToMMO(float fTime)
    {
        yield return new WaitForSeconds(fTime);

        // The helper is re-checked after each wait because DestoryTransGateEffect or
        // DestoryTransGateScene may clear it meanwhile.
        if (null != m_trans_gate_helper)
        {
            m_trans_gate_helper.OnSignal(string.Empty);
        }

        yield return new WaitForSeconds(0.6f);
        StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle, false);

        if (null != m_trans_gate_helper)
        {
            m_trans_gate_helper.ShowLoadProgressUI();
        }
    }

    public void OnSceneLoadFinish(ViewMMOManager viewMMOMgr)
    {
        m_viewMMOManager = viewMMOMgr;
        if (null != m_trans_gate_helper)
        {
            m_trans_gate_helper.OnNewSceneLoadFinish();
        }
    }

    /// <summary>
    /// Does nothing when no effect root exists, leaving m_bTransBegin unchanged. With bOnlyDestroy
    /// true, camera re-enabling and the home UI are skipped, but progress is still closed and the
    /// root destroyed.
    /// </summary>
    public void DestoryTransGateScene(bool bOnlyDestroy = false)
    {
        if (null != m_trans_gate_root)
        {
            if (!bOnlyDestroy)
            {
                if (null != SceneCameraMgr.Instance.sceneCamera)
                {
                    if (null != SceneCameraMgr.Instance.sceneCamera.camera && !SceneCameraMgr.Instance.sceneCamera.camera.enabled)
                    {
                        SceneCameraMgr.Instance.sceneCamera.camera.enabled = true;
                    }

                    if (null != SceneCameraMgr.Instance.sceneCamera.skyCamera && !SceneCameraMgr.Instance.sceneCamera.skyCamera.enabled)
                    {
                        SceneCameraMgr.Instance.sceneCamera.skyCamera.enabled = true;
                    }
                }

                if (null != m_viewMMOManager)
                {
                    m_viewMMOManager.OpenHomeUI();
                }
            }

            if (null != m_trans_gate_helper)
            {
                m_trans_gate_helper.CloseProgressPage();
            }

            m_trans_gate_root.SetActive(false);
            // SetActive(false) then DestroyImmediate removes the root at once instead of at the
            // end of the frame.
            GameObject.DestroyImmediate(m_trans_gate_root);
            m_trans_gate_root = null;
            m_bTransBegin = false;
            m_trans_gate_helper = null;
        }
    }

    /// <summary>
    /// Releases the render texture and resets the flag and references. The effect root reference is
    /// cleared without being destroyed, and m_RideResID and m_SceneID are left as they are.
    /// </summary>
    public void DestoryTransGateEffect()
    {
        if (null != m_LastSceneRT)
        {
            m_LastSceneRT.Release();
            MonoBehaviour.Destroy(m_LastSceneRT);
            m_LastSceneRT = null;
        }
        m_HeroId = -1;
        m_trans_gate_helper = null;
        m_bTransBegin = false;
        m_trans_gate_root = null;
    }
}
}
