/*
 * Builds a mesh of glyph quads for a string from a Font's character info and renders it with the
 * font material, in edit mode as well as play mode. Every property setter marks the text dirty
 * only when the value really changes. OnEnable, Update when dirty, a textSize read when dirty, and
 * a rebuild of this font's texture all lead to Refresh. Refresh lays out the glyphs, aligns them
 * to the pivot and applies the scale. It can add a shifted outline copy, then replaces the
 * previous mesh. The static lists are scratch buffers shared by every instance and cleared during
 * each Refresh.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
[ExecuteInEditMode]
public class UIText3D : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}

	[SerializeField, HideInInspector]
	private float mScale = 1f;

	[SerializeField, HideInInspector]
	private Pivot mPivot;

	[SerializeField, HideInInspector]
	private Font mFont;

    [HideInInspector, SerializeField]
    private string mText = string.Empty;

    [HideInInspector, SerializeField]
    private int mFontSize;

    [HideInInspector, SerializeField]
    private Color mTextColor = UnityEngine.Color.white;

    [HideInInspector, SerializeField]
    private float mSpacingY;

    [SerializeField, HideInInspector]
    private bool mOutLine;

    [SerializeField, HideInInspector]
    private float mOutLineSize = 1f;

    [HideInInspector, SerializeField]
    private UnityEngine.Color mOutLineColor = UnityEngine.Color.black;

	public Pivot pivot
	{
		get
		{
			return mPivot;
		}
		set
		{
			if (mPivot != value)
			{
				mPivot = value;
				mChanged = true;
			}
		}
	}

	public Font font
	{
		get
		{
			return mFont;
		}
		set
		{
			if (mFont != value)
			{
				mFont = value;
				mChanged = true;
			}
		}
	}

	public int fontSize
	{
		get
		{
			return mFontSize;
		}
		set
		{
			if (mFontSize != value)
			{
				mFontSize = value;
				mChanged = true;
			}
		}
	}

	public float scale
	{
		get
		{
			return mScale;
		}
		set
		{
			if (mScale != value)
			{
				mScale = value;
				mChanged = true;
			}
		}
	}

	public string text
	{
		get
		{
			return mText;
		}
		set
		{
			if (mText != value)
			{
				mText = value;
				mChanged = true;
			}
		}
	}

	public float spacingY
	{
		get
		{
			return mSpacingY;
		}
		set
		{
			if (mSpacingY != value)
			{
				mSpacingY = value;
				mChanged = true;
			}
		}
	}

    public Color textColor
    {
        get
        {
            return mTextColor;
        }
        set
        {
            if (mTextColor != value)
            {
                mTextColor = value;
                mChanged = true;
            }
        }
    }

    public bool outLine
    {
        get
        {
            return mOutLine;
        }
        set
        {
            if (mOutLine != value)
            {
                mOutLine = value;
                mChanged = true;
            }
        }
    }

    public float outLineSize
    {
        get
        {
            return mOutLineSize;
        }
        set
        {
            if (mOutLineSize != value)
            {
                mOutLineSize = value;
                mChanged = true;
            }
        }
    }

    public Color outLineColor
    {
        get
        {
            return mOutLineColor;
        }
        set
        {
            if (mOutLineColor != value)
            {
                mOutLineColor = value;
                mChanged = true;
            }
        }
    }

	/// <summary>
	/// A dirty component refreshes before answering, so the size always matches the current
	/// settings.
	/// </summary>
	public Vector2 textSize
	{
		get
		{
			if (changed)
			{
				Refresh();
			}
			return mTextSize;
		}
        private set
        {
            mTextSize = value;
        }
	}

    private static List<Vector3> cacheVerts = new List<Vector3>();
    private static List<Vector2> cacheUVs = new List<Vector2>();
    private static List<Color> cacheColors = new List<UnityEngine.Color>();
    private static List<int> cacheTriangles= new List<int>();
    private static List<Vector3> verts = new List<Vector3>();
    private static List<Vector2> uvs = new List<Vector2>();
    private static List<Color> colors = new List<UnityEngine.Color>();
    /// <summary>
    /// The dirty flag, set by the setters and by OnFontChanged and cleared at the start of Refresh.
    /// </summary>
    private bool mChanged;
    public Vector2 mTextSize = new Vector2(); 
	public bool changed
	{
		get
		{
			return mChanged;
		}
	}

    void Awake()
    {
        // A rebuilt font atlas moves glyph UVs, so a rebuild of this component's font marks it
        // dirty; the handler is removed again in OnDestroy.
        Font.textureRebuilt += OnFontChanged;
    }

	void OnEnable()
	{
		Refresh();
	}
	
	void Update()
	{
		if (changed)
		{
			Refresh();
		}
	}

	void OnDestroy()
	{
		// The mesh created by Refresh is freed here; DestroyImmediate is used outside play mode
		// because deferred Destroy is not allowed in edit mode.
		MeshFilter mf = GetComponent<MeshFilter>();
		if (mf.sharedMesh != null)
		{
			if(Application.isPlaying)
			{
				Destroy(mf.sharedMesh);
			}
			else
			{
				DestroyImmediate(mf.sharedMesh);
			}
		}
        Font.textureRebuilt -= OnFontChanged;
	}

    void OnFontChanged(Font changedFont)
    {
        if (font == changedFont)
            mChanged = true;
    }

	public void Refresh()
	{
        verts.Clear();
        colors.Clear();
        uvs.Clear();

		mChanged = false;

		if (font == null)
		{
			return;
		}

		// Requesting the characters first puts the glyphs into the font texture, so the
		// GetCharacterInfo calls below can find them.
		font.RequestCharactersInTexture(text, fontSize);
		mChanged = false;

		int charactorCount = 0;
		// The pen starts one line below the origin; with fontSize 20 and spacingY 4, the baselines
		// fall at -24, -48 and so on.
		float lineHeight = fontSize + spacingY;
		float penX = 0;
		float penY = -lineHeight;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\n')
			{
				penX = 0;
				penY -= lineHeight;
				continue;
			}

			CharacterInfo charInfo;
            // Characters without glyph info are skipped and not counted, so charactorCount equals
            // the number of quads.
            if (!font.GetCharacterInfo(c, out charInfo, fontSize))
            {
                continue;
            }
			
			charactorCount++;

			float width = charInfo.glyphWidth;
			float height = charInfo.glyphHeight;
			
			// Four corners per glyph, in the order bottom-left, top-left, bottom-right and
			// top-right; the UVs follow the same order, and the triangles later index 1,3,0 and
			// 3,2,0.
			verts.Add(new Vector3(penX + charInfo.minX, penY + charInfo.minY));
            verts.Add(new Vector3(penX + charInfo.minX, penY + charInfo.minY + height));
            verts.Add(new Vector3(penX + charInfo.minX + width, penY + charInfo.minY));
            verts.Add(new Vector3(penX + charInfo.minX + width, penY + charInfo.minY + height));


            uvs.Add(charInfo.uvBottomLeft);
            uvs.Add(charInfo.uvTopLeft);
            uvs.Add(charInfo.uvBottomRight);
            uvs.Add(charInfo.uvTopRight);

            colors.Add(textColor);
            colors.Add(textColor);
            colors.Add(textColor);
            colors.Add(textColor);

			penX += charInfo.advance;
		}

		//mesh
		float minX = float.MaxValue;
		float maxX = float.MinValue;
		float minY = float.MaxValue;
		float maxY = float.MinValue;

		for (int i = 0; i < verts.Count; i++)
		{
            maxX = Mathf.Max(verts[i].x, maxX);
            minX = Mathf.Min(verts[i].x, minX);
            maxY = Mathf.Max(verts[i].y, maxY);
            minY = Mathf.Min(verts[i].y, minY);
		}
		
		// Empty text would leave the min and max at their extreme values, so the bounds are zeroed
		// to give a size of zero.
		if (verts.Count == 0)
		{
			minX = maxX = minY = maxY = 0;
		}

		// This offset moves the top-left of the bounds to the origin, and the pivot then shifts by
		// a fraction of the size; for Center with a size of 100 by 30, the text spans x -50 to 50
		// and y -15 to 15.
		var drawCenterOffset = new Vector2(-minX, -maxY);
        textSize = new Vector2(maxX - minX, maxY - minY);

	    Vector2 pivotOffset = GetPivotOffset(pivot);
	    var offset = new Vector3(textSize.x*pivotOffset.x, textSize.y*pivotOffset.y) + (Vector3)drawCenterOffset;
	    for (int i = 0; i < verts.Count; i++)
	    {
	        verts[i] += offset;
	        // Scale is applied after the offset, so the pivot point stays at the origin.
	        verts[i] = verts[i]*scale;
	    }

	    cacheVerts.Clear();
	    cacheUVs.Clear();
	    cacheColors.Clear();
	    cacheTriangles.Clear();
        if (outLine)
        {
            // The outline is one copy of every quad shifted right and down by outLineSize times
            // scale, and it goes into the buffers ahead of the main glyphs.
            AddOffset(charactorCount, new Vector3(outLineSize * scale, -outLineSize * scale), outLineColor);
        }

	    for (int i = 0; i < charactorCount; i++)
	    {
	        // The main glyph vertices are appended after any outline vertices, so indices start
	        // past them; with three glyphs and an outline, the first main glyph uses indices 12 to
	        // 15.
	        int offsetIndex = cacheVerts.Count + i*4;
	        cacheTriangles.Add(offsetIndex + 1);
	        cacheTriangles.Add(offsetIndex + 3);
	        cacheTriangles.Add(offsetIndex + 0);

	        cacheTriangles.Add(offsetIndex + 3);
	        cacheTriangles.Add(offsetIndex + 2);
	        cacheTriangles.Add(offsetIndex + 0);
	    }

	    cacheVerts.AddRange(verts);
	    cacheUVs.AddRange(uvs);
	    cacheColors.AddRange(colors);

	    var mesh = new Mesh();
        mesh.vertices = cacheVerts.ToArray();
        mesh.uv = cacheUVs.ToArray();
        mesh.colors = cacheColors.ToArray();

        mesh.triangles = cacheTriangles.ToArray();
        var mf = GetComponent<MeshFilter>();
        // A new mesh is built on every Refresh, so the previous one is destroyed before being
        // replaced.
        if (mf.sharedMesh != null)
        {
            if (Application.isPlaying)
            {
                Destroy(mf.sharedMesh);
            }
            else
            {
                DestroyImmediate(mf.sharedMesh);
            }
        }

        mf.sharedMesh = mesh;
        var mr = GetComponent<MeshRenderer>();
        // The font material is used so that the glyph UVs index into the font texture.
        mr.sharedMaterial = font.material;
	}


    /// <summary>
    /// Reads verts and uvs by glyph index, so it must run after the layout pass and before those
    /// lists change.
    /// </summary>
    void AddOffset(int charactorCount, Vector3 offset, Color color)
    {
        for (int i = 0; i < charactorCount; i++)
        {
            cacheVerts.Add(verts[i * 4] + offset);
            cacheVerts.Add(verts[i * 4 + 1] + offset);
            cacheVerts.Add(verts[i * 4 + 2] + offset);
            cacheVerts.Add(verts[i * 4 + 3] + offset);

            cacheUVs.Add(uvs[i * 4]);
            cacheUVs.Add(uvs[i * 4 + 1]);
            cacheUVs.Add(uvs[i * 4 + 2]);
            cacheUVs.Add(uvs[i * 4 + 3]);

            cacheColors.Add(color);
            cacheColors.Add(color);
            cacheColors.Add(color);
            cacheColors.Add(color);

            int offsetIndex = cacheVerts.Count - 4;
            cacheTriangles.Add(offsetIndex + 1);
            cacheTriangles.Add(offsetIndex + 3);
            cacheTriangles.Add(offsetIndex + 0);

            cacheTriangles.Add(offsetIndex + 3);
            cacheTriangles.Add(offsetIndex + 2);
            cacheTriangles.Add(offsetIndex + 0);
        }
    }


    /// <summary>
    /// Built on first use and indexed by the enum value, so its nine entries must follow the order
    /// in which Pivot is declared; x is 0, -0.5 or -1 for left, centre or right, and y is 0, 0.5 or
    /// 1 for top, middle or bottom.
    /// </summary>
    static Vector2[] pivotOffsets;
	private static Vector2 GetPivotOffset(Pivot pivot)
	{
		if (pivotOffsets == null)
		{
			pivotOffsets = new Vector2[9];
			pivotOffsets[(int)Pivot.TopLeft] = new Vector2(0, 0);
			pivotOffsets[(int)Pivot.Top] = new Vector2(-0.5f, 0);
			pivotOffsets[(int)Pivot.TopRight] = new Vector2(-1, 0);

			pivotOffsets[(int)Pivot.Left] = new Vector2(0, 0.5f);
			pivotOffsets[(int)Pivot.Center] = new Vector2(-0.5f, 0.5f);
			pivotOffsets[(int)Pivot.Right] = new Vector2(-1, 0.5f);

			pivotOffsets[(int)Pivot.BottomLeft] = new Vector2(0, 1);
			pivotOffsets[(int)Pivot.Bottom] = new Vector2(-0.5f, 1);
			pivotOffsets[(int)Pivot.BottomRight] = new Vector2(-1, 1);
		}
		return pivotOffsets[(int)pivot];
	}
}
