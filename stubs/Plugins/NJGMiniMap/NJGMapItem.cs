// Stand-in for NJG MiniMap's map item: marks a scene object for the map; every enabled item is in
// list, and type picks its icon kind.
using System.Collections.Generic;
using UnityEngine;

public class NJGMapItem : MonoBehaviour
{
    public static List<NJGMapItem> list = new List<NJGMapItem>();

    public int type;

    public void ChangeType(int newType)
    {
        type = newType;
    }

    private void OnEnable()
    {
        if (!list.Contains(this))
            list.Add(this);
    }

    private void OnDisable()
    {
        list.Remove(this);
    }
}
