/*
 * Every frame, in the editor too, pushes a fixed lightmap index and an optional scale/offset onto
 * this object's Renderer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetLightmap : MonoBehaviour
{

    public int m_LightmapIndex = -1;
    public Vector4 m_LightmapOffSet = Vector4.zero;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Renderer render = GetComponent<Renderer>();
        // An index of -1 leaves the renderer untouched. An all-zero offset keeps the renderer's
        // current scale/offset.
        if (render != null && m_LightmapIndex != -1)
        {
            render.lightmapIndex = m_LightmapIndex;
            if (m_LightmapOffSet != Vector4.zero)
            {
                render.lightmapScaleOffset = m_LightmapOffSet;
            }
        }
    }
}
