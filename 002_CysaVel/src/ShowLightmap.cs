using UnityEngine;

[ExecuteInEditMode]
public class ShowLightmap : MonoBehaviour
{

    public int m_LightmapIndex = -1;
    public Vector4 m_LightmapOffSet = Vector4.zero;
    // Use this for initialization
    void Start()
    {
        // Resets both fields when play starts, whatever values were set in the inspector.
        m_LightmapIndex = -1;
        m_LightmapOffSet = Vector4.zero;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
