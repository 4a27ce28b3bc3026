/*
 * Every frame, in the editor too, copies a terrain's lightmap onto this object's Renderer. The
 * lightmap is cut down to one tile of a knife by knife grid, with the tile picked by x and y.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetTerainLightmap : MonoBehaviour
{

    public Terrain srcTerrain;
    public int x;
    public int y;
    /// <summary>
    /// knife must be non-zero. Because the divisions are floating point, 0 gives infinite scale and
    /// offset rather than an exception.
    /// </summary>
    public int knife =1;
    
    /// <summary>
    /// The hidden fields are recomputed from the terrain each frame, so values set in them are
    /// overwritten.
    /// </summary>
    [HideInInspector]
    public int m_LightmapIndex = -1;
    [HideInInspector]
    public Vector4 m_LightmapOffSet = new Vector4(1,1,0,0);
    [HideInInspector]
    public Vector4 m_TerrainOffSet = new Vector4(1, 1,0,0);
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (srcTerrain != null)
        {
            m_LightmapIndex = srcTerrain.lightmapIndex;
            m_TerrainOffSet = srcTerrain.lightmapScaleOffset;
            
            // Scale is divided by knife and the offset moves by x/knife and y/knife. With terrain
            // (1,1,0,0), knife 2, x 1 and y 0, the result is (0.5, 0.5, 0.5, 0).
            m_LightmapOffSet.x = m_TerrainOffSet.x / knife;
            m_LightmapOffSet.y = m_TerrainOffSet.y / knife;

            m_LightmapOffSet.z = m_TerrainOffSet.z + 1f / knife * x;
            m_LightmapOffSet.w = m_TerrainOffSet.w + 1f / knife * y;

            Renderer render = GetComponent<Renderer>();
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
}
