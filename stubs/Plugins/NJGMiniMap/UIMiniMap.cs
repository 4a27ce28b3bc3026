// Stand-in for NJG MiniMap's NGUI minimap: centred on target, it keeps one icon (a sprite) for each
// enabled NJGMapItem, made when the item appears and dropped when it goes.
using System.Collections.Generic;
using UnityEngine;

namespace NJG
{
    public class UIMapIconBase : MonoBehaviour
    {
        public NJGMapItem item;
    }
}

public class UIMapIcon : NJG.UIMapIconBase
{
    public UISprite sprite;
}

public class UIMiniMap : MonoBehaviour
{
    public static UIMiniMap instance;

    public Transform target;
    public float zoom = 1f;
    public bool isIconAlwaysVisible;

    private readonly List<NJG.UIMapIconBase> icons = new List<NJG.UIMapIconBase>();

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        GetMiniMapIconList();
    }

    public List<NJG.UIMapIconBase> GetMiniMapIconList()
    {
        for (int i = icons.Count - 1; i >= 0; i--)
        {
            if (icons[i] != null && icons[i].item != null && NJGMapItem.list.Contains(icons[i].item))
                continue;
            if (icons[i] != null)
                Destroy(icons[i].gameObject);
            icons.RemoveAt(i);
        }
        foreach (NJGMapItem item in NJGMapItem.list)
        {
            if (icons.Exists(icon => icon.item == item))
                continue;
            GameObject go = new GameObject("Icon" + item.type);
            go.transform.parent = transform;
            UIMapIcon icon = go.AddComponent<UIMapIcon>();
            icon.item = item;
            icon.sprite = go.AddComponent<UISprite>();
            icons.Add(icon);
        }
        return icons;
    }
}
