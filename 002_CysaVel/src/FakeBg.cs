/*
 * Shows a blurred, frozen picture of the scene behind the UI. CreateBg renders the current scene
 * camera once, with a BlurEffect enabled, into a quarter-resolution temporary render texture, then
 * deactivates the scene and plugin cameras. While m_render is set, this object's own camera blits
 * that texture in OnPostRender. RemoveBg turns the scene cameras back on and, in MMO battles,
 * re-aims the scene camera at its target.
 */
using System;
using UnityEngine;
using CysaVel;

public class FakeBg : MonoBehaviour
{
    private RenderTexture m_bgRT;
    private bool m_render = false;

    private void Awake()
    {
        // The size is fixed at Awake to a quarter of the screen, for example 1920x1080 gives
        // 480x270.
        m_bgRT = RenderTexture.GetTemporary(Screen.width / 4, Screen.height / 4);
        if (!m_bgRT.IsCreated())
        {
            m_bgRT.Create();
        }
    }

    // Show
    public void CreateBg()
    {
        Camera cam = SceneCameraMgr.Instance.GetCurCamera();
        if (cam == null)
        {
            return;
        }

        Camera uiCam = CysaVel.UI.UIManager.Instance.uiCamera;
        if (uiCam == null)
        {
            return;
        }

        this.gameObject.SetActive(true);

        Camera bgCam = this.GetComponent<Camera>();
        if (bgCam != null)
        {
            bgCam.enabled = true;
        }
        // The scene cameras are reactivated for the one-off render, then switched off again once
        // the texture holds the frame, so the live scene stops drawing while the picture is shown.
        SetSceneCameraState(true);

        UseCameraRender(cam);
        SetSceneCameraState(false);
        m_render = true;
    }

    // Hide
    public void RemoveBg()
    {
        this.gameObject.SetActive(false);

        SetSceneCameraState(true);
        CloseFakeBgChangeSceneCameraPos();
        m_render = false;
    }

    void OnPostRender()
    {
        if (m_render)
        {
            // A null destination blits into the active render target of this camera; this only
            // happens after CreateBg.
            Graphics.Blit(m_bgRT, null);
        }
    }

    private void UseCameraRender(Camera camera)
    {
        // The blur component is added once per camera and reused afterwards, enabled only around
        // the single render.
        BlurEffect blur = camera.GetComponent<BlurEffect>();
        if (blur == null)
        {
            blur = camera.gameObject.AddComponent<BlurEffect>();
            string shader = "Hidden/BlurEffectConeTapCustom";
            Shader blurShader = Shader.Find(shader);
            blur.blurShader = blurShader;
        }
        blur.enabled = true;

        try
        {
            // The previous target texture is restored, so the camera's normal output is unchanged.
            // Exceptions are logged rather than rethrown, so the blur is still disabled
            // afterwards.
            RenderTexture preRT = camera.targetTexture;
            camera.targetTexture = m_bgRT;
            camera.Render();
            camera.targetTexture = preRT;
        }
        catch (Exception e)
        {
            Debug.LogError("Fake Bg Render Error cameraName=" + camera.name + " Exp=" + e.ToString());
        }

        blur.enabled = false;
    }

    private void SetSceneCameraState(bool bOpen)
    {
        // Scene
        SceneCamera cam = SceneCameraMgr.Instance.sceneCamera;
        if (cam != null)
        {
            // The scene and battle-plugin cameras are toggled through their GameObjects, and
            // missing ones are skipped.
            cam.gameObject.SetActive(bOpen);
        }

        // BattlePlugin
        TrackCamera plugin = SceneCameraMgr.Instance.pluginCamera;
        if (plugin != null)
        {
            plugin.gameObject.SetActive(bOpen);
        }
    }

    private void CloseFakeBgChangeSceneCameraPos()
    {
        SceneCamera cam = SceneCameraMgr.Instance.sceneCamera;
        // Repositioning happens only in MMO battles while the camera is in its Normal state and a
        // target actor exists. It reuses the current axis angles and the camera's z distance.
        if( SceneManager.Instance.battleType == DictBattleTypeEnum.MMO &&
            cam != null && cam.camerBase.GetCurrentStateType() == Battle.CameraState.Normal &&
            SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            cam.BattleTargetPos(SceneManager.Instance.m_battleView.cameraTargetActor.transform.position, cam.curAxis.localEulerAngles, cam.curCamera.localPosition.z, false);
        }
    }
}
