// Part of the stand-in for the NGUI plug-in: panels and root, grid and table layout, scroll views and their spring.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands in for NGUI's panels, root scaling, grid and table layout, and scroll views with
/// spring-back, all done with plain transform arithmetic. A scroll view moves its own transform and
/// shifts its panel's clipOffset the opposite way, so the window stays where it is. Grids and
/// tables place children using the bounds that NGUIMath.WidgetRect gathers. SpringPanel eases
/// content back after a drag. Clipping only sets the view size here, and no content is hidden or
/// drawn.
/// </summary>
public class UIPanel : UIRect
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

    public Clipping clipping = Clipping.None;
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
    public Vector2 clipOffset;
    public int depth;
    public int sortingOrder;
    float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    // The visible area: the clip region when clipping, else the screen in UI units.
    public Vector2 GetViewSize()
    {
        if (clipping != Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return UIRoot.ViewSize(transform);
    }

    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }

    // Centre (with the clip offset) and size of the clip region, in the panel's space.
    public Vector4 finalClipRegion
    {
        get
        {
            Vector2 s = GetViewSize();
            return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, s.x, s.y);
        }
    }

    // Middles of the left, top, right and bottom sides of the visible area, in relativeTo's space.
    public Vector3[] GetSides(Transform relativeTo)
    {
        Vector4 c = finalClipRegion;
        float hx = c.z * 0.5f, hy = c.w * 0.5f;
        Vector3[] sides = { new Vector3(c.x - hx, c.y, 0f), new Vector3(c.x, c.y + hy, 0f), new Vector3(c.x + hx, c.y, 0f), new Vector3(c.x, c.y - hy, 0f) };
        for (int i = 0; i < 4; i++)
        {
            sides[i] = transform.TransformPoint(sides[i]);
            if (relativeTo != null) sides[i] = relativeTo.InverseTransformPoint(sides[i]);
        }
        return sides;
    }

    // Sets the clip region from its bottom-left corner and size, in the panel's space.
    public void SetRect(float x, float y, float w, float h) { baseClipRegion = new Vector4(x + w * 0.5f, y + h * 0.5f, w, h); }

    protected override Vector4 edges
    {
        get
        {
            Vector3 p = transform.localPosition;
            Vector4 c = finalClipRegion;
            return new Vector4(p.x + c.x - c.z * 0.5f, p.y + c.y - c.w * 0.5f, p.x + c.x + c.z * 0.5f, p.y + c.y + c.w * 0.5f);
        }
    }

    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        Vector3 p = transform.localPosition;
        baseClipRegion = new Vector4((left + right) * 0.5f - p.x - clipOffset.x, (bottom + top) * 0.5f - p.y - clipOffset.y, right - left, top - bottom);
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
    public bool fitHeight = true;

    // The height of the screen in UI units: the design height, or more when the design width must fit too.
    public int activeHeight
    {
        get
        {
            float aspect = Screen.height > 0 ? Screen.width / (float)Screen.height : 1f;
            int byWidth = Mathf.RoundToInt(manualWidth / aspect);
            if (fitWidth && fitHeight) return Mathf.Max(byWidth, manualHeight);
            if (fitWidth) return byWidth;
            return manualHeight;
        }
    }

    // Root scale that maps the active height onto two world units, as the UI camera sees it.
    void Awake() { Rescale(); }
    void Update() { Rescale(); }
    void Rescale() { float s = 2f / Mathf.Max(1, activeHeight); transform.localScale = new Vector3(s, s, s); }

    internal static Vector2 ViewSize(Transform t)
    {
        UIRoot root = t != null ? t.GetComponentInParent<UIRoot>() : null;
        if (root == null) return new Vector2(Screen.width, Screen.height);
        float h = root.activeHeight;
        return new Vector2(Screen.height > 0 ? h * Screen.width / Screen.height : h, h);
    }
}

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public Comparison<Transform> onCustomSort;

    void OnEnable() { repositionNow = true; }
    void Update() { if (repositionNow) Reposition(); }

    // All the children, inactive ones too, in sibling order or by onCustomSort.
    public List<Transform> GetChildList()
    {
        List<Transform> list = Children(transform);
        if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }

    internal static List<Transform> Children(Transform parent)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++) list.Add(parent.GetChild(i));
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform t) { return GetChildList().IndexOf(t); }

    public void AddChild(Transform t)
    {
        if (t == null) return;
        t.parent = transform;
        Reposition();
    }

    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform) return false;
        t.parent = null;
        Reposition();
        return true;
    }

    // Puts the active children in cells of cellWidth x cellHeight, maxPerLine a line (0: one line), from the top left.
    public void Reposition()
    {
        // Children are placed at once, with no pivot, no animation and no sorting beyond a custom
        // comparison. This is unlike NGUI's grid, which also offers alphabetic and positional
        // sorting and can animate children into place.
        repositionNow = false;
        List<Transform> list = GetChildList().FindAll(t => t.gameObject.activeSelf);
        int along = 0, line = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * along, -cellHeight * line, z)
                : new Vector3(cellWidth * line, -cellHeight * along, z);
            if (++along >= maxPerLine && maxPerLine > 0) { along = 0; line++; }
        }
    }
}

public class UITable : MonoBehaviour
{
    public int columns;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    void OnEnable() { repositionNow = true; }
    void Update() { if (repositionNow) Reposition(); }

    public List<Transform> GetChildList() { return UIGrid.Children(transform); }

    // Lays the active children out downwards in rows of `columns` cells (0: one row); each column is as wide and each row as tall as its
    // largest child's widgets, plus the padding on both sides.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList().FindAll(t => t.gameObject.activeSelf);
        int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
        Rect[] b = new Rect[list.Count];
        float[] colW = new float[cols];
        float[] rowH = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            b[i] = NGUIMath.WidgetRect(list[i]);
            colW[i % cols] = Mathf.Max(colW[i % cols], b[i].width);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].height);
        }
        float y = 0f;
        for (int row = 0; row < rowH.Length; row++)
        {
            float x = 0f;
            for (int col = 0; col < cols && row * cols + col < list.Count; col++)
            {
                int i = row * cols + col;
                Transform t = list[i];
                float px = x + padding.x - b[i].xMin;
                float py = -(y + padding.y) - b[i].yMax;
                t.localPosition = new Vector3(px, py, t.localPosition.z);
                x += colW[col] + padding.x * 2f;
            }
            y += rowH[row] + padding.y * 2f;
        }
        if (pivot != UIWidget.Pivot.TopLeft && list.Count > 0)
        {
            Rect all = NGUIMath.WidgetRect(transform);
            Vector2 po = UIWidget.PivotOffset(pivot);
            Vector3 shift = new Vector3(-Mathf.Lerp(all.xMin, all.xMax, po.x), -Mathf.Lerp(all.yMin, all.yMax, po.y), 0f);
            foreach (Transform t in list) t.localPosition += shift;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public UIProgressBar verticalScrollBar;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;
    bool mPressed, mDragging;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    public bool shouldMoveVertically
    {
        get { return canMoveVertically && panel != null && NGUIMath.WidgetRect(transform).height > panel.GetViewSize().y + 0.001f; }
    }

    // Moves the content and shifts the clip window back, so the window stays put and shows other content.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
        UpdateScrollbars();
    }

    // 0..1 along each movable axis: 0 shows the left / top end of the content, 1 the right / bottom end.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        Rect b = NGUIMath.WidgetRect(transform);
        Vector4 clip = p.finalClipRegion;
        float cx = canMoveHorizontally ? b.xMin + x * (b.width - clip.z) + clip.z * 0.5f : clip.x;
        float cy = canMoveVertically ? b.yMax - y * (b.height - clip.w) - clip.w * 0.5f : clip.y;
        MoveRelative(new Vector3(clip.x - cx, clip.y - cy, 0f));
    }

    public void ResetPosition()
    {
        Vector2 po = UIWidget.PivotOffset(contentPivot);
        SetDragAmount(po.x, 1f - po.y, false);
    }

    void UpdateScrollbars()
    {
        UIPanel p = panel;
        if (p == null || verticalScrollBar == null) return;
        Rect b = NGUIMath.WidgetRect(transform);
        Vector4 clip = p.finalClipRegion;
        float range = b.height - clip.w;
        verticalScrollBar.value = range > 0f ? (b.yMax - clip.y - clip.w * 0.5f) / range : 0f;
        UIScrollBar sb = verticalScrollBar as UIScrollBar;
        if (sb != null) sb.barSize = b.height > 0f ? Mathf.Clamp01(clip.w / b.height) : 1f;
    }

    // Pulls the content back so that the window stays inside it (or, if it is smaller, to its start).
    void RestrictWithinBounds()
    {
        UIPanel p = panel;
        if (p == null) return;
        Rect b = NGUIMath.WidgetRect(transform);
        Vector4 clip = p.finalClipRegion;
        float dx = 0f, dy = 0f;
        if (canMoveHorizontally)
        {
            float left = clip.x - clip.z * 0.5f, right = clip.x + clip.z * 0.5f;
            if (b.width <= clip.z || left < b.xMin) dx = b.xMin - left;
            else if (right > b.xMax) dx = b.xMax - right;
        }
        if (canMoveVertically)
        {
            float bottom = clip.y - clip.w * 0.5f, top = clip.y + clip.w * 0.5f;
            if (b.height <= clip.w || top > b.yMax) dy = b.yMax - top;
            else if (bottom < b.yMin) dy = b.yMin - bottom;
        }
        if (Mathf.Abs(dx) < 0.5f && Mathf.Abs(dy) < 0.5f) { if (onStoppedMoving != null) onStoppedMoving(); return; }
        SpringPanel sp = SpringPanel.Begin(gameObject, transform.localPosition - new Vector3(dx, dy, 0f), 13f);
        sp.onFinished = () => { if (onStoppedMoving != null) onStoppedMoving(); };
    }

    internal void Press(bool pressed)
    {
        if (pressed) { mPressed = true; mDragging = false; return; }
        mPressed = false;
        if (!mDragging) return;
        mDragging = false;
        if (onDragFinished != null) onDragFinished();
        // Only MomentumAndSpring pulls the content back here. Released content stops where it is,
        // with no momentum, unlike NGUI, where both momentum effects let the content glide on and
        // slow down after release.
        if (dragEffect == DragEffect.MomentumAndSpring) RestrictWithinBounds();
        else if (onStoppedMoving != null) onStoppedMoving();
    }

    internal void Drag(Vector2 delta)
    {
        if (!mPressed || !enabled) return;
        if (!mDragging)
        {
            mDragging = true;
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null) sp.enabled = false;
            if (onDragStarted != null) onDragStarted();
        }
        // The pointer delta is added straight to the local position here, so one unit of drag
        // moves the content one local unit whatever the root's scale. NGUI instead projects the
        // touch onto the panel's plane.
        MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
    }
}

// Put on the items of a scroll view: presses and drags on them drag the view.
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start() { if (scrollView == null) scrollView = GetComponentInParent<UIScrollView>(); }
    void OnPress(bool pressed) { if (scrollView != null && enabled) scrollView.Press(pressed); }
    void OnDrag(Vector2 delta) { if (scrollView != null && enabled) scrollView.Drag(delta); }
}

// Eases a panel's content to a target position, keeping its clip window in place.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, strength * Time.unscaledDeltaTime);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
        if (!done) return;
        enabled = false;
        if (onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
