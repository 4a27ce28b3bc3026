/*
 * Renders a camera's view into the assigned render texture with a replacement shader, then
 * projects that texture onto the scene through a Projector on the same object. Start sets up the
 * camera and copies its frustum into the projector. Each frame, Update holds the object's rotation
 * at the one taken from the light named "shadow_light" and pushes the camera's world-to-texture
 * matrix into the projector material. OnEnable and OnDisable attach and detach the texture and
 * toggle the projector, and without a render texture the whole object is switched off.
 */
using UnityEngine;

public  class ActorShadow : MonoBehaviour {

    public UnityEngine.Shader shader;
    public RenderTexture m_RT;
    private Camera m_camera;
    private Quaternion m_rot = Quaternion.identity;
    private Projector m_proj;

    void Start()
    {
        if (m_RT == null)
        {
            // Without a target texture there is nothing to render into, so the object and this
            // component are turned off and no camera or projector setup happens.
            this.gameObject.SetActive(false);
            this.enabled = false;
            return;
        }
        SyncDirFromLight();
        m_camera = GetComponent<Camera>();
        m_camera.targetTexture = m_RT;
        m_camera.aspect = 1.0f;
        m_camera.SetReplacementShader(shader, string.Empty);
        Color bgColor = Color.white;
        bgColor.a = 0.0f;
        // Zero alpha on the clear colour leaves every texel the replacement shader does not draw
        // fully transparent.
        m_camera.backgroundColor = bgColor;
        m_proj = GetComponent<Projector>();
        if (m_proj != null)
        {
            m_proj.enabled = true;
            // Must come after m_camera is assigned, because SyncProjectorParam returns early while
            // the camera is null.
            SyncProjectorParam(m_proj);
            if (m_proj.material != null)
            {
                m_proj.material.SetTexture("_MainTex", m_RT);
                m_proj.material.SetFloat("_MapSize", 256);
            }
        }
    }

    void SyncDirFromLight()
    {
        Light shadowLight = FindShadowLight();
        if (shadowLight != null)
        {
            m_rot = shadowLight.gameObject.transform.rotation;
            this.gameObject.transform.rotation = m_rot;
        }
        else
        {
            // With no such light the current rotation is stored and reapplied every frame in
            // Update.
            m_rot = this.gameObject.transform.rotation;
        }
    }

    Light FindShadowLight()
    {
        Light shadowLight = null;
        // FindObjectsOfTypeAll also returns inactive lights, and the first one whose object name
        // matches is used.
        Light[] lights = Resources.FindObjectsOfTypeAll(typeof(Light)) as Light[];
        for (int i = 0; i < lights.Length; ++i)
        {
            if (lights[i].gameObject.name == "shadow_light")
            {
                shadowLight = lights[i];
                break;
            }
        }

        return shadowLight;
    }

    void SyncProjectorParam(Projector pro)
    {
        if (m_camera == null)
            return;
        pro.orthographic = m_camera.orthographic;
        pro.orthographicSize = m_camera.orthographicSize;
        pro.nearClipPlane = m_camera.nearClipPlane;
        pro.farClipPlane = m_camera.farClipPlane;
        pro.aspectRatio = m_camera.aspect;
        pro.fieldOfView = m_camera.fieldOfView;
    }

            
    void Update()
    {
        if (this.gameObject.activeInHierarchy && m_camera != null && !m_camera.enabled)
            m_camera.enabled = true;
         
        // Reapplying the stored rotation each frame keeps the shadow direction fixed even if a
        // parent rotates.
        this.gameObject.transform.rotation = m_rot;
        UpdateShadowMatrix();
    }

    void UpdateShadowMatrix()
    {
        if (m_camera == null || m_proj == null)
            return;
        if (m_proj.material != null)
        {
            // The camera's projection, adjusted by GL.GetGPUProjectionMatrix for rendering into a
            // texture, times its view matrix maps world positions into the render texture's space.
            Matrix4x4 worldToShadow = GL.GetGPUProjectionMatrix(m_camera.projectionMatrix, true) * m_camera.worldToCameraMatrix;
            m_proj.material.SetMatrix("_ShadowMatrix", worldToShadow);
        }
    }

    void OnEnable()
    {
        // Before Start runs m_camera is still null, so the first enable does nothing here, while
        // later re-enables reattach the texture that OnDisable cleared.
        if (m_camera != null && m_RT != null)
        {
            m_camera.targetTexture = m_RT;
        }

        if (m_proj != null)
        {
            m_proj.enabled = true;
        }
    }

    void OnDisable()
    {
        if (m_camera != null)
        {
            m_camera.targetTexture = null;
        }

        if (m_proj != null)
        {
            m_proj.enabled = false;
        }
	}

	void OnDestroy()
	{
		
    }
}
