// Stand-in for NJG MiniMap's map: holds the map texture and the world area (centre and size) the map
// covers; with setBoundsManually that area is the custom one.
using UnityEngine;

public class NJGMap : MonoBehaviour
{
    public enum Orientation { XZDefault, XYSideScroller }

    public static NJGMap instance;

    public Orientation orientation;
    public Texture2D mapTexture;
    public Texture2D userMapTexture;
    public bool generateAtStart;
    public bool generateMapTexture;
    public bool setBoundsManually;
    public Vector3 customBoundsCenter;
    public Vector3 customBounds;
    public Vector3 boundsCenter;
    public Vector3 boundsSize;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (generateAtStart)
            GenerateMap();
    }

    public void GenerateMap()
    {
        UpdateBounds();
        if (!generateMapTexture)
            mapTexture = userMapTexture;
    }

    public void UpdateBounds()
    {
        if (setBoundsManually)
        {
            boundsCenter = customBoundsCenter;
            boundsSize = customBounds;
        }
    }
}
