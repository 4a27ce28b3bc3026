/*
 * Renders the attached camera into a render texture and shows that texture on a mesh, switching
 * both objects off when a reference is missing or the camera is disabled.
 */
using UnityEngine;

public class CameraRenderToTexture : MonoBehaviour {
	public Shader shader;
	public MeshRenderer meshRenderer;
	public RenderTexture m_RT;
	private Camera m_camera;

	void Start () {
	}

	void DisableRenderToTexture() {
		if (meshRenderer != null) {
			meshRenderer.gameObject.SetActive (false);
		}
		gameObject.SetActive (false);
	}

	void Begin() {
		if (m_RT == null || shader == null || meshRenderer == null) {
			DisableRenderToTexture();
			return;
		}
		m_camera = GetComponent<Camera> ();
		if (m_camera == null) {
			DisableRenderToTexture();
			return;
		}
		m_camera.targetTexture = m_RT;
		m_camera.aspect = 1;
		// An empty tag makes the camera draw every object with this one shader.
		m_camera.SetReplacementShader (shader, string.Empty);
		Color c = Color.white;
		// Zero alpha leaves the texture transparent wherever nothing is drawn.
		c.a = 0;
		m_camera.backgroundColor = c;
		if (meshRenderer.materials.Length > 0) {
			meshRenderer.materials[0].SetTexture("_MainTex", m_RT);
		}
	}

	void OnEnable() {
		Begin ();
	}

	void OnDisable() {	
	}
	// Update is called once per frame
	void Update () {
		if (m_RT == null || shader == null || meshRenderer == null 
			|| m_camera == null || !m_camera.enabled) {
			DisableRenderToTexture();
		}
	}

	void OnDestroy() {
	}
}
