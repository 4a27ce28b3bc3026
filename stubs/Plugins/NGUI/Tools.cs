// Part of the stand-in for the NGUI plug-in: helpers on the object tree, text alignment, widget bounds, draw calls
// and real time.
using UnityEngine;

public static class NGUITools
{
    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    // "Root/Parent/Child" for the object.
    public static string GetHierarchy(GameObject go)
    {
        if (go == null) return "";
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++) SetLayer(go.transform.GetChild(i).gameObject, layer);
    }
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public static class NGUIMath
{
    // The box around the enabled widgets at and below `root`, in root's space.
    public static Bounds CalculateRelativeWidgetBounds(Transform root)
    {
        Rect r = WidgetRect(root);
        return new Bounds(new Vector3(r.center.x, r.center.y, 0f), new Vector3(r.width, r.height, 0f));
    }

    internal static Rect WidgetRect(Transform root)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 wc in UIRect.WorldRectOf(w.transform))
            {
                Vector3 p = root.InverseTransformPoint(wc);
                min = any ? Vector3.Min(min, p) : p;
                max = any ? Vector3.Max(max, p) : p;
                any = true;
            }
        }
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}

// Nothing is drawn, so no draw call is ever made or kept.
public static class UIDrawCall
{
    public static void ReleaseInactive() { }
}

// Time that the time scale does not slow down.
public static class RealTime
{
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
