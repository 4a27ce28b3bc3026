// Part of the stand-in for the NGUI plug-in: rectangles, widgets (label, sprite, texture), atlas and font.
// Widgets hold their text, colour, sprite, size, depth and alpha and follow their anchors; nothing is drawn.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint(float relative) { this.relative = relative; }
        public void Set(float relative, float absolute) { this.relative = relative; this.absolute = Mathf.FloorToInt(absolute + 0.5f); }
    }

    public enum AnchorUpdate { OnEnable, OnUpdate }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;
    bool mAnchorPending = true;

    public abstract float alpha { get; set; }

    bool isAnchored { get { return leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target; } }

    // Stretches the rectangle over the target's: relative 0 / 1 and no offsets; callers then edit the points.
    public void SetAnchor(GameObject go) { SetAnchor(go, 0, 0, 0, 0); }

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = t;
        leftAnchor.relative = 0f; leftAnchor.absolute = left;
        bottomAnchor.relative = 0f; bottomAnchor.absolute = bottom;
        rightAnchor.relative = 1f; rightAnchor.absolute = right;
        topAnchor.relative = 1f; topAnchor.absolute = top;
        mAnchorPending = true;
        if (isActiveAndEnabled) UpdateAnchors();
    }

    protected virtual void OnEnable() { mAnchorPending = true; }

    protected virtual void Update()
    {
        if (mAnchorPending || updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
    }

    void UpdateAnchors()
    {
        mAnchorPending = false;
        if (!isAnchored) return;
        Vector4 cur = edges;
        OnAnchor(leftAnchor.target ? Edge(leftAnchor, true) : cur.x, bottomAnchor.target ? Edge(bottomAnchor, false) : cur.y,
            rightAnchor.target ? Edge(rightAnchor, true) : cur.z, topAnchor.target ? Edge(topAnchor, false) : cur.w);
    }

    // One edge, in the space of this rectangle's parent: the point at `relative` across the target plus `absolute`.
    float Edge(AnchorPoint p, bool horizontal)
    {
        Vector3[] c = WorldRectOf(p.target);
        Transform parent = transform.parent;
        Vector3 lo = parent != null ? parent.InverseTransformPoint(c[0]) : c[0];
        Vector3 hi = parent != null ? parent.InverseTransformPoint(c[1]) : c[1];
        return horizontal ? lo.x + (hi.x - lo.x) * p.relative + p.absolute : lo.y + (hi.y - lo.y) * p.relative + p.absolute;
    }

    // Bottom-left and top-right corners, in world space, of the area a target offers to anchors.
    internal static Vector3[] WorldRectOf(Transform t)
    {
        Vector4 r = new Vector4(0f, 0f, 0f, 0f);
        UIWidget w = t.GetComponent<UIWidget>();
        UIPanel p = t.GetComponent<UIPanel>();
        if (w != null) r = w.localRect;
        else if (p != null) { Vector2 s = p.GetViewSize(); Vector4 c = p.finalClipRegion; r = new Vector4(c.x - s.x * 0.5f, c.y - s.y * 0.5f, c.x + s.x * 0.5f, c.y + s.y * 0.5f); }
        else if (t.GetComponent<UIRoot>() != null) { Vector2 s = UIRoot.ViewSize(t); r = new Vector4(-s.x * 0.5f, -s.y * 0.5f, s.x * 0.5f, s.y * 0.5f); }
        return new[] { t.TransformPoint(new Vector3(r.x, r.y, 0f)), t.TransformPoint(new Vector3(r.z, r.w, 0f)) };
    }

    // The current left, bottom, right and top edges in the parent's space; an edge without an anchor stays there.
    protected abstract Vector4 edges { get; }
    protected abstract void OnAnchor(float left, float bottom, float right, float top);
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    internal static readonly List<UIWidget> list = new List<UIWidget>();

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    int mWidth = 100, mHeight = 100;

    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
    public Vector2 localSize { get { return new Vector2(width, height); } }

    // 0..1 from the left and from the bottom edge to the pivot.
    internal static Vector2 PivotOffset(Pivot p)
    {
        int i = (int)p;
        return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
    }

    // Left, bottom, right, top in the widget's own space.
    internal Vector4 localRect
    {
        get
        {
            Vector2 po = PivotOffset(pivot);
            float x = -po.x * width, y = -po.y * height;
            return new Vector4(x, y, x + width, y + height);
        }
    }

    public void SetDimensions(int w, int h) { width = w; height = h; }

    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }

    protected override void OnEnable() { base.OnEnable(); if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }

    protected override Vector4 edges
    {
        get
        {
            Vector3 p = transform.localPosition;
            Vector4 r = localRect;
            return new Vector4(p.x + r.x, p.y + r.y, p.x + r.z, p.y + r.w);
        }
    }

    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        Vector2 po = PivotOffset(pivot);
        width = Mathf.RoundToInt(right - left);
        height = Mathf.RoundToInt(top - bottom);
        transform.localPosition = new Vector3(left + po.x * (right - left), bottom + po.y * (top - bottom), transform.localPosition.z);
    }
}

public class UIBasicSprite : UIWidget
{
    float mFill = 1f;
    public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    // Takes the size of the sprite in its atlas.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sd != null) SetDimensions(sd.width, sd.height);
    }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Material material;
    public Shader shader;

    // Takes the size of the texture.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture t = mainTexture != null ? mainTexture : material != null ? material.mainTexture : null;
        if (t != null) SetDimensions(t.width, t.height);
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public UIFont bitmapFont;
    public int fontSize = 16;
    public int spacingY;
    public Effect effectStyle = Effect.None;
    public Color gradientTop = Color.white, gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    Overflow mOverflow = Overflow.ShrinkContent;
    string mText = "";

    static readonly Regex sSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bius]|/?su[bp]|/?c|url=[^\]]*|/url)\]");

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; FitToText(); }
    }

    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; FitToText(); } }

    public override void MakePixelPerfect() { base.MakePixelPerfect(); FitToText(); }

    // A label that resizes takes the size its text needs: a half-size cell per ASCII character, a full one otherwise.
    void FitToText()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        string[] lines = sSymbols.Replace(mText, "").Split('\n');
        int lineCount = 0, widest = 0;
        foreach (string line in lines)
        {
            int w = 0;
            foreach (char ch in line) w += ch < 128 ? fontSize / 2 : fontSize;
            if (mOverflow == Overflow.ResizeHeight && width > 0) lineCount += Mathf.Max(1, Mathf.CeilToInt(w / (float)width));
            else lineCount++;
            widest = Mathf.Max(widest, w);
        }
        if (mOverflow == Overflow.ResizeFreely) width = widest;
        height = lineCount * (fontSize + spacingY) - spacingY;
    }
}

public class UISpriteData
{
    public string name;
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
}

public class UIAtlas : MonoBehaviour
{
    // The atlas's picture is not here either: its material is a blank one, and its texture a blank texture.
    public Material spriteMaterial = new Material((Shader)null);
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    readonly Texture m_blank = new Texture();
    public Texture texture { get { return spriteMaterial != null && spriteMaterial.mainTexture != null ? spriteMaterial.mainTexture : m_blank; } }

    public UISpriteData GetSprite(string name)
    {
        foreach (UISpriteData s in spriteList) if (s.name == name) return s;
        // The game's art is not here: a sprite the atlas doesn't list is a blank one of that name.
        return new UISpriteData { name = name };
    }
}

public class UIFont : MonoBehaviour
{
}
