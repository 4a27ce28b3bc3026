/*
 * Builds a mesh for one atlas sprite on this object's MeshFilter, as a plain quad or a nine-slice
 * grid, and gives the renderer the atlas material. Each setter stores its value and calls Refresh.
 * In play mode, Refresh shares meshes between instances through a static cache. The cache is keyed
 * by a string of every input that shapes the mesh and is reference-counted through each instance's
 * oldKey. OnDestroy gives back that reference. Outside play mode, every Refresh builds a new mesh.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class UISprite3D : MonoBehaviour
{
	/// <summary>
	/// GetPivotOffset indexes its table by this enum's integer value, so the member order must stay
	/// TopLeft = 0 through BottomRight = 8.
	/// </summary>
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
	
	[HideInInspector][SerializeField] private UIAtlas mAtlas;
	[HideInInspector][SerializeField] private string mSpriteName;
	[HideInInspector][SerializeField] private Pivot mPivot = Pivot.Center;
	/// <summary>
	/// Vertex positions are pixel size times this, so the default turns a 100-pixel-wide sprite
	/// into 1 unit.
	/// </summary>
	[HideInInspector][SerializeField] private float mScale = 0.01f;
	[HideInInspector][SerializeField] private Vector2 mSize = Vector2.one;
	[HideInInspector][SerializeField] private bool mUsingScale9Sprite;
	
	private static StringBuilder stringBuilder = new StringBuilder();
	private static Dictionary<string, Mesh> cacheMesh = new Dictionary<string, Mesh>();
	/// <summary>
	/// Counts how many live instances hold each key; when a count reaches zero, both dictionaries
	/// drop that key.
	/// </summary>
	private static Dictionary<string, int> cacheRef = new Dictionary<string, int>();
	private static Vector2[] pivotOffsets;
	/// <summary>
	/// The key this instance currently holds a reference on; it stays empty until the first
	/// play-mode Refresh.
	/// </summary>
	private string oldKey;

	void Awake()
	{
		Refresh();
	}
	void Update()
	{
	}
	
	public UIAtlas atlas
	{
		// Switching atlas picks the atlas's first sprite, which in turn resets size to that
		// sprite's pixel size.
		set{mAtlas = value; spriteName = mAtlas.spriteList[0].name;}
		get{return mAtlas;}
	}
	public string spriteName
	{
		set
		{
			mSpriteName = value;
			UISpriteData sprite_data = mAtlas.GetSprite(mSpriteName);
			// Setting size already runs Refresh, so the Refresh below returns early in play mode
			// because the key is unchanged.
			size =  new Vector2(sprite_data.width, sprite_data.height);
			Refresh();
		}
		get{return mSpriteName;}
	}
	public Pivot pivot
	{
		set{mPivot = value; Refresh();}
		get{return mPivot;}
	}
	public float scale
	{
		set{mScale = value; Refresh();}
		get{return mScale;}
	}
	public Vector2 size
	{
		set{mSize = value; Refresh();}
		get{return mSize;}
	}
	public bool usingScale9Sprite
	{
		set{mUsingScale9Sprite = value; Refresh();}
		get{return mUsingScale9Sprite;}
	}
	
	public void MakePixelPerfect()
	{
		UISpriteData sprite_data = mAtlas.GetSprite(mSpriteName);
		size =  new Vector2(sprite_data.width, sprite_data.height);
	}
	
	public Rect GetBounds()
	{
		Vector2 offset = GetPivotOffset(mPivot);
		return new Rect(new Vector2(offset.x * size.x, offset.y * size.y), size);
	}
	
	void Refresh()
	{
		MeshRenderer mr = GetComponent<MeshRenderer>();
		MeshFilter mf = GetComponent<MeshFilter>();
		mr.material = mAtlas.spriteMaterial;
		
		if(Application.isPlaying)
		{
			string key = GetKey(this);
			// Skipping here stops one instance from counting the same key twice.
			if(oldKey == key)
				return;
			
			// The old reference is released before the new one is taken, so a mesh no other
			// instance uses leaves the cache.
			if(!string.IsNullOrEmpty(oldKey))
			{
				cacheRef[oldKey] --;
				if(cacheRef[oldKey] == 0)
				{
					cacheMesh.Remove(oldKey);
					cacheRef.Remove(oldKey);
				}
			}
			
			// Sprites with equal atlas, sprite name, slicing flag, pivot, size and scale share one mesh,
			// so the key must cover every input that shapes it.
			if(!cacheMesh.ContainsKey(key))
			{
				Mesh mesh = GenerateMesh();
				mesh.name = key;
				cacheMesh.Add(key, mesh);
				// The count starts at 0 and is raised just below, for both new and existing
				// entries.
				cacheRef.Add(key, 0);
			}
			cacheRef[key] ++;
			oldKey = key;
			mf.sharedMesh = cacheMesh[key];
		}
		else
		{
			mf.sharedMesh = GenerateMesh();
		}
	}
	
	void OnDestroy()
	{
		if(!string.IsNullOrEmpty(oldKey))
		{
			cacheRef[oldKey] --;
			if(cacheRef[oldKey] == 0)
			{
				cacheMesh.Remove(oldKey);
				cacheRef.Remove(oldKey);
			}
		}
	}
	
	Mesh GenerateMesh()
	{
		Mesh mesh;
		if(usingScale9Sprite)
		{
			mesh = GenerateScale9SPriteMesh();
		}
		else
		{
			mesh = GenerateNormalSpriteMesh();
		}
		return mesh;
	}
	
	/// <summary>
	/// Offsets are fractions of size: Center gives (-0.5, -0.5), so a 100x50 sprite spans from
	/// (-50, -25), and TopLeft puts the sprite below and to the right of the origin.
	/// </summary>
	static Vector2 GetPivotOffset(Pivot pivot)
	{
		if(pivotOffsets == null)
		{
			pivotOffsets = new Vector2[9];
			pivotOffsets[0] = new Vector2(0,-1);
			pivotOffsets[1] = new Vector2(-0.5f,-1);
			pivotOffsets[2] = new Vector2(-1,-1);
			pivotOffsets[3] = new Vector2(0,-0.5f);
			pivotOffsets[4] = new Vector2(-0.5f,-0.5f);
			pivotOffsets[5] = new Vector2(-1,-0.5f);
			pivotOffsets[6] = new Vector2(0,0);
			pivotOffsets[7] = new Vector2(-0.5f,0);
			pivotOffsets[8] = new Vector2(-1,0);
		}
		return pivotOffsets[(int)pivot];
	}
	
	static string GetKey(UISprite3D sprite)
	{
		// The static builder is cleared on every call and reused, so keys are built without
		// allocating a new builder.
		stringBuilder.Remove(0, stringBuilder.Length);
		stringBuilder.Append(sprite.atlas.name);
		stringBuilder.Append(sprite.spriteName);
		stringBuilder.Append(sprite.usingScale9Sprite);
		stringBuilder.Append(sprite.pivot);
		stringBuilder.Append(sprite.size);
		stringBuilder.Append(sprite.scale);
		return stringBuilder.ToString();
	}
	
	public Mesh GenerateNormalSpriteMesh()
	{
		UISpriteData sprite_data = mAtlas.GetSprite(mSpriteName);
		if(sprite_data == null)
		{
			// An unknown sprite name gives an empty mesh rather than failing.
			return new Mesh();
		}

		float atlas_width = mAtlas.texture.width;
		float atlas_height = mAtlas.texture.height;

		Vector2[] uv = new Vector2[4];
		// Atlas y counts from the top, so v is flipped: a sprite at y = 0, 64 high, on a 512-high
		// atlas gets v from 1 down to 0.875.
		uv[0] = new Vector2(sprite_data.x / atlas_width, 1 - sprite_data.y / atlas_height);
		uv[1] = new Vector2((sprite_data.x + sprite_data.width) / atlas_width,1 - sprite_data.y / atlas_height);
		uv[2] = new Vector2(sprite_data.x / atlas_width, 1 - (sprite_data.y + sprite_data.height) / atlas_height);
		uv[3] = new Vector2((sprite_data.x + sprite_data.width) / atlas_width,1 - (sprite_data.y + sprite_data.height) / atlas_height);
		
		Vector2 pivotOffset = GetPivotOffset(mPivot);
		Vector3[] pos = new Vector3[4];
		// Vertices go top-left, top-right, bottom-left, bottom-right, matching the uv order and
		// the two triangles below.
		pos[0] = new Vector3(0, size.y, 0);
		pos[1] = new Vector3(size.x, size.y, 0);
		pos[2] = new Vector3(0, 0, 0);
		pos[3] = new Vector3(size.x, 0, 0);
		for(int i=0;i<4;i++)
		{
			// The offset uses size, so pivoting lines up with GetBounds.
			pos[i].x = (pos[i].x + pivotOffset.x * size.x) * scale;
			pos[i].y = (pos[i].y + pivotOffset.y * size.y) * scale;
		}
		
		Mesh mesh = new Mesh();
		mesh.vertices = pos;
		mesh.uv = uv;
		mesh.triangles = new int[]{0, 1, 2, 1, 3, 2};
		return mesh;
	}
	
	public Mesh GenerateScale9SPriteMesh()
	{
		// Unlike the plain quad, this has no null check on the sprite data.
		UISpriteData sprite_data = mAtlas.GetSprite(mSpriteName);
	
		float atlas_width = mAtlas.texture.width;
		float atlas_height = mAtlas.texture.height;
		
		float[] x = new float[4];
		float[] y = new float[4];
		x[0] = sprite_data.x / atlas_width;
		x[1] = (sprite_data.x + sprite_data.borderLeft) / atlas_width;
		x[2] = (sprite_data.x + sprite_data.width - sprite_data.borderRight) / atlas_width;
		x[3] = (sprite_data.x + sprite_data.width) / atlas_width;
		y[0] = 1 - sprite_data.y / atlas_height;
		y[1] = 1 - (sprite_data.y + sprite_data.borderTop) / atlas_height;
		y[2] = 1 - (sprite_data.y + sprite_data.height - sprite_data.borderBottom) / atlas_height;
		y[3] = 1 - (sprite_data.y + sprite_data.height) / atlas_height;

		Vector2[] uv = new Vector2[16];
		for(int i=0;i<16;i++)
		{
			// The 4x4 grid uses index row * 4 + column, with row 0 at the top.
			uv[i] = new Vector2(x[i % 4], y[i / 4]);
		}
		
		float[] xx = new float[4];
		float[] yy = new float[4];

		Vector3 pivotOffset = GetPivotOffset(mPivot);
		xx[0] = 0;
		// Borders keep their pixel width while the middle stretches: width 200 with 10-pixel
		// borders puts the columns at 0, 10, 190 and 200.
		xx[1] = sprite_data.borderLeft;
		xx[2] = size.x - sprite_data.borderRight;
		xx[3] = size.x;
		yy[0] = size.y;
		yy[1] = size.y - sprite_data.borderTop;
		yy[2] = sprite_data.borderBottom;
		yy[3] = 0;
		Vector3[] pos = new Vector3[16];
		for(int i=0;i<16;i++)
		{
			// The Vector2 offset widens to a Vector3 with z = 0, so the whole grid lies flat at z
			// = 0.
			pos[i] = new Vector3(xx[i % 4] + pivotOffset.x * size.x, yy[i / 4] + pivotOffset.y * size.y, 0) * scale;
		}
			
		// Cell (r, c) uses vertices k, k + 1, k + 4 and k + 5, where k = r * 4 + c; that makes 9
		// cells and 18 triangles.
		int[] triangles = new int[]{
			0, 1, 4, 1, 5, 4, 
			1, 2, 5, 2, 6, 5, 
			2, 3, 6, 3, 7, 6, 
			4, 5, 8, 5, 9, 8, 
			5, 6, 9, 6, 10, 9, 
			6, 7, 10, 7, 11, 10, 
			8, 9, 12, 9, 13, 12, 
			9, 10, 13, 10, 14, 13, 
			10, 11, 14, 11, 15, 14};
	
		Mesh mesh = new Mesh();
		mesh.vertices = pos;
		mesh.uv = uv;
		mesh.triangles = triangles;
		return mesh;
	}
}
