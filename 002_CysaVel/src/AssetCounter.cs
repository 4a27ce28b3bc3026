/*
 * Holds a prefab reference together with an integer count, both set by the constructor.
 */
using UnityEngine;

public class AssetCounter
{
    public GameObject prefab;
    public int count;

    public AssetCounter(GameObject prefab, int count)
    {
        this.prefab = prefab;
        this.count = count;
    }
}
