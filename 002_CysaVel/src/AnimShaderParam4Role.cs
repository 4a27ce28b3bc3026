/*
 * Each frame before rendering, writes the public reflectIntensity and fresnel values into the
 * material's rim shader properties; enabling the object rewinds its default animation clip to time
 * zero.
 */
using UnityEngine;
using System;

public class AnimShaderParam4Role : MonoBehaviour {



	public float reflectIntensity = 3;
	public float fresnel = 5;
	private int m_reflectIntensity;
	private int m_fresnel;

	private Material mat;
	private Renderer renderer;

	void Start() {
		renderer = GetComponent<Renderer>();
		if(null == renderer)
			return;
		// In play mode renderer.material yields a per-renderer instance, so the values set in
		// OnWillRenderObject affect only this object.
		mat = Application.isPlaying ? renderer.material : renderer.sharedMaterial;

		m_reflectIntensity = Shader.PropertyToID("_RimIntensity");
		m_fresnel = Shader.PropertyToID("_RimFresnel");
	}

	void OnEnable() {
		Animation anim = transform.GetComponent<Animation>();
		if(null == anim)
			return;
		if(null == anim.clip)
			return;
		anim[anim.clip.name].time = 0f;
	}

	void OnWillRenderObject () {
		if(null == mat)
			return;

		mat.SetFloat(m_reflectIntensity, reflectIntensity);
		mat.SetFloat(m_fresnel, fresnel);
	}

	void OnDestroy() {
		if (null != mat) {
			UnityEngine.Object.Destroy(mat);
			mat = null;
		}
	}
}
