// Part of the stand-in for the Unity engine: cameras, lights, renderers, meshes, materials, textures and
// fonts, which hold the values set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;
        public bool useOcclusionCulling = true;
        Shader m_replacement;
        string m_replacementTag;

        float m_aspect;
        // The target's width over height, until set.
        public float aspect
        {
            get
            {
                if (m_aspect > 0f) return m_aspect;
                return targetTexture != null ? (float)targetTexture.width / targetTexture.height : (float)Screen.width / Screen.height;
            }
            set { m_aspect = value; }
        }
        float PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // Camera space looks down -z.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * transform.worldToLocalMatrix;
            }
        }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                float n = nearClipPlane, f = farClipPlane;
                if (orthographic)
                {
                    m.m00 = 1f / (orthographicSize * aspect);
                    m.m11 = 1f / orthographicSize;
                    m.m22 = -2f / (f - n);
                    m.m23 = -(f + n) / (f - n);
                    m.m33 = 1f;
                }
                else
                {
                    float t = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
                    m.m00 = t / aspect;
                    m.m11 = t;
                    m.m22 = -(f + n) / (f - n);
                    m.m23 = -2f * f * n / (f - n);
                    m.m32 = -1f;
                }
                return m;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(position);
            Matrix4x4 p = projectionMatrix;
            Vector4 clip = new Vector4(p.m00 * v.x + p.m03, p.m11 * v.y + p.m13, 0f, orthographic ? 1f : -v.z);
            if (clip.w == 0f) clip.w = 1E-06f;
            return new Vector3((clip.x / clip.w + 1f) / 2f * PixelWidth, (clip.y / clip.w + 1f) / 2f * PixelHeight, -v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float nx = position.x / PixelWidth * 2f - 1f, ny = position.y / PixelHeight * 2f - 1f;
            float hy = orthographic ? orthographicSize : position.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            Vector3 view = new Vector3(nx * hy * aspect, ny * hy, -position.z);
            return worldToCameraMatrix.inverse.MultiplyPoint3x4(view);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 a = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 b = ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(a, b - a);
        }
        public void SetReplacementShader(Shader shader, string replacementTag) { m_replacement = shader; m_replacementTag = replacementTag; }
        /// <summary>
        /// Render does nothing here; Unity renders the camera's view into its target texture or
        /// onto the screen.
        /// </summary>
        public void Render() { }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        Renderer m_ownedBy;
        bool m_enabled = true;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public int sortingOrder { get; set; }
        public int lightmapIndex { get; set; }
        public Vector4 lightmapScaleOffset { get; set; }
        public Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { m_materials = (Material[])m_materials.Clone(); if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; m_ownedBy = null; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set { m_materials = (Material[])(value ?? new Material[0]).Clone(); m_ownedBy = null; }
        }
        // Reading material(s) first gives this renderer its own copies, as the engine does; a copy
        // made by Instantiate shares the materials until it reads them in turn.
        public Material material
        {
            get { Own(); return sharedMaterial; }
            set { sharedMaterial = value; m_ownedBy = this; }
        }
        public Material[] materials { get { Own(); return sharedMaterials; } set { sharedMaterials = value; m_ownedBy = this; } }
        void Own()
        {
            if (m_ownedBy == this) return;
            m_materials = (Material[])m_materials.Clone();
            for (int i = 0; i < m_materials.Length; i++)
                if (m_materials[i] != null) m_materials[i] = new Material(m_materials[i]);
            m_ownedBy = this;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Mesh sharedMesh;
        /// <summary>
        /// The copy is the shared mesh unchanged, with no bone pose applied, and without a shared
        /// mesh the target is left as it was; Unity writes the mesh as the bones currently deform
        /// it.
        /// </summary>
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) mesh.CopyFrom(sharedMesh); }
    }

    public class MeshFilter : Component
    {
        Mesh m_shared;
        MeshFilter m_ownedBy;
        public Mesh sharedMesh { get { return m_shared; } set { m_shared = value; m_ownedBy = null; } }
        // Reading mesh first gives this filter its own copy, as the engine does.
        public Mesh mesh
        {
            get
            {
                if (m_ownedBy != this)
                {
                    Mesh m = new Mesh();
                    if (m_shared != null) { m.CopyFrom(m_shared); m.name = m_shared.name + " Instance"; }
                    m_shared = m;
                    m_ownedBy = this;
                }
                return m_shared;
            }
            set { m_shared = value; m_ownedBy = this; }
        }
    }

    // Low-level graphics: only the projection conversion is called; it maps to the [0,1] depth range of
    // the GPU and flips Y for a render texture.
    public static class GL
    {
        /// <summary>
        /// Unity's conversion depends on the graphics API in use; this stub applies the one mapping
        /// on every platform.
        /// </summary>
        public static Matrix4x4 GetGPUProjectionMatrix(Matrix4x4 proj, bool renderIntoTexture)
        {
            Matrix4x4 m = proj;
            for (int c = 0; c < 4; c++)
            {
                if (renderIntoTexture) m[1, c] = -m[1, c];
                m[2, c] = 0.5f * m[2, c] + 0.5f * m[3, c];
            }
            return m;
        }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    // The device's movie player: there is no screen, so a movie ends at once.
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return false; }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// These arrays are shared, so changing an element changes the mesh at once; in Unity the
        /// vertices, uv, triangles and colors getters return copies that must be assigned back.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        // One sub-mesh: the stand-in keeps none apart.
        public int subMeshCount { get { return 1; } }

        internal override Object ShallowCopy() { Mesh m = new Mesh(); m.CopyFrom(this); return m; }

        internal void CopyFrom(Mesh m)
        {
            vertices = (Vector3[])m.vertices.Clone();
            uv = (Vector2[])m.uv.Clone();
            triangles = (int[])m.triangles.Clone();
            colors = (Color[])m.colors.Clone();
        }

        // Joins the meshes into this one, each moved by its transform when useMatrices; there are no
        // sub-meshes here to keep apart.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> v = new List<Vector3>();
            List<Vector2> u = new List<Vector2>();
            List<int> t = new List<int>();
            List<Color> c = new List<Color>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int start = v.Count;
                foreach (Vector3 p in ci.mesh.vertices) v.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
                u.AddRange(ci.mesh.uv);
                c.AddRange(ci.mesh.colors);
                // Every triangle of each mesh is taken and subMeshIndex is ignored; Unity takes
                // only the triangles of the sub-mesh that subMeshIndex names.
                foreach (int i in ci.mesh.triangles) t.Add(i + start);
            }
            vertices = v.ToArray();
            uv = u.ToArray();
            triangles = t.ToArray();
            colors = c.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Matrix4x4> m_matrices = new Dictionary<string, Matrix4x4>();
        readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        internal override Object ShallowCopy() { return new Material(this); }

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_floats = new Dictionary<string, float>(source.m_floats);
            m_textures = new Dictionary<string, Texture>(source.m_textures);
            m_matrices = new Dictionary<string, Matrix4x4>(source.m_matrices);
            m_colors = new Dictionary<string, Color>(source.m_colors);
            m_offsets = new Dictionary<string, Vector2>(source.m_offsets);
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { m_colors[name] = value; }
        public Color GetColor(string name) { Color c; return m_colors.TryGetValue(name, out c) ? c : Color.clear; }
        public void SetTextureOffset(string name, Vector2 value) { m_offsets[name] = value; }
        public void SetFloat(string name, float value) { m_floats[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IdName(nameID), value); }
        public void SetMatrix(string name, Matrix4x4 value) { m_matrices[name] = value; }
        public float GetFloat(string name) { float v; return m_floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetTexture(string name, Texture value) { m_textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; return m_textures.TryGetValue(name, out t) ? t : null; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly List<string> s_ids = new List<string>();
        static readonly HashSet<string> s_keywords = new HashSet<string>();

        public static int globalMaximumLOD { get; set; }
        // Nothing is drawn, so no shader is turned away.
        public bool isSupported { get { return true; } }
        // Shaders are known by name; asking for a name makes it known.
        public static Shader Find(string name)
        {
            Shader s;
            // Unity returns null for a name that no shader in the build has; here every name gets
            // a shader.
            if (!s_shaders.TryGetValue(name, out s)) { s = new Shader(); s.name = name; s_shaders[name] = s; }
            return s;
        }
        public static int PropertyToID(string name)
        {
            int i = s_ids.IndexOf(name);
            if (i < 0) { s_ids.Add(name); i = s_ids.Count - 1; }
            return i;
        }
        internal static string IdName(int id) { return s_ids[id]; }
        public static void EnableKeyword(string keyword) { s_keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { s_keywords.Remove(keyword); }
        public static void WarmupAllShaders() { }
    }

    public class Texture : Object
    {
        public HideFlags hideFlags { get; set; }
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_pixels = new Color[0];
        Texture2D() { } // a blank texture, for art that is not here
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            base.width = width;
            base.height = height;
            this.format = format;
            m_pixels = new Color[width * height];
        }
        public TextureFormat format { get; private set; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = color; }
        /// <summary>
        /// Pixels set with SetPixel stay only in the array here; Unity's Apply uploads them to the
        /// graphics card.
        /// </summary>
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        bool m_created;
        public RenderTexture(int width, int height, int depth)
        {
            base.width = width;
            base.height = height;
            this.depth = depth;
        }
        public int depth { get; set; }
        public int antiAliasing { get; set; }
        public static RenderTexture GetTemporary(int width, int height) { return GetTemporary(width, height, 0); }
        /// <summary>
        /// Each call makes a new texture; Unity hands back a pooled one of matching size when one
        /// is free and expects ReleaseTemporary to return it.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public bool Create() { m_created = true; return true; }
        public bool IsCreated() { return m_created; }
        public void Release() { m_created = false; }
    }

    public struct CharacterInfo
    {
        public int advance, glyphWidth, glyphHeight, minX, minY;
        public Vector2 uvBottomLeft, uvBottomRight, uvTopLeft, uvTopRight;
    }

    // No glyph is rendered here: GetCharacterInfo finds none.
    public class Font : Object
    {
        /// <summary>
        /// Handlers are dropped on adding, so none ever runs; Unity calls them when a font's
        /// texture is rebuilt.
        /// </summary>
        public static event Action<Font> textureRebuilt { add { } remove { } }
        public int fontSize { get; set; }
        public Material material { get; set; }
        public void RequestCharactersInTexture(string characters, int size) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { info = new CharacterInfo(); return false; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
        // The font is serialized with the text mesh, so a view can name it (m_Font).
        public Font m_Font;
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get; set; }
        public float lineSpacing { get; set; }
    }

    public class Projector : Behaviour
    {
        public Material material;
        public bool orthographic;
        public float orthographicSize = 10f, nearClipPlane = 0.1f, farClipPlane = 100f, aspectRatio = 1f, fieldOfView = 60f;
    }

    public class Terrain : Behaviour
    {
        public enum MaterialType { BuiltInStandard = 0, BuiltInLegacyDiffuse = 1, BuiltInLegacySpecular = 2, Custom = 3 }
        public TerrainData terrainData;
        public bool drawTreesAndFoliage = true;
        public float detailObjectDistance = 80f, detailObjectDensity = 1f, heightmapPixelError = 5f, basemapDistance = 1000f;
        public int lightmapIndex { get; set; }
        public Vector4 lightmapScaleOffset { get; set; }
    }

    public class TerrainData : Object
    {
        float[,,] m_alphamaps = new float[0, 0, 0];
        public int alphamapWidth { get { return m_alphamaps.GetLength(1); } }
        public int alphamapHeight { get { return m_alphamaps.GetLength(0); } }
        public int alphamapLayers { get { return m_alphamaps.GetLength(2); } }
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            float[,,] r = new float[height, width, alphamapLayers];
            for (int j = 0; j < height; j++)
                for (int i = 0; i < width; i++)
                    for (int l = 0; l < alphamapLayers; l++) r[j, i, l] = m_alphamaps[y + j, x + i, l];
            return r;
        }
        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            int h = Math.Max(alphamapHeight, y + map.GetLength(0)), w = Math.Max(alphamapWidth, x + map.GetLength(1));
            int layers = Math.Max(alphamapLayers, map.GetLength(2));
            if (h != alphamapHeight || w != alphamapWidth || layers != alphamapLayers)
            {
                float[,,] grown = new float[h, w, layers];
                for (int j = 0; j < alphamapHeight; j++)
                    for (int i = 0; i < alphamapWidth; i++)
                        for (int l = 0; l < alphamapLayers; l++) grown[j, i, l] = m_alphamaps[j, i, l];
                m_alphamaps = grown;
            }
            for (int j = 0; j < map.GetLength(0); j++)
                for (int i = 0; i < map.GetLength(1); i++)
                    for (int l = 0; l < map.GetLength(2); l++) m_alphamaps[y + j, x + i, l] = map[j, i, l];
        }
    }

    // Emits nothing; it keeps whether it plays and how far its time has run.
    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            readonly ParticleSystem m_owner;
            internal EmissionModule(ParticleSystem owner) { m_owner = owner; }
            public bool enabled { get { return m_owner.m_emitting; } set { m_owner.m_emitting = value; } }
        }
        bool m_emitting = true;
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public bool enableEmission { get { return m_emitting; } set { m_emitting = value; } }
        public float startSize { get; set; }
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only this system starts; Unity's Play also starts the child systems by default.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Simulate(float t, bool withChildren, bool restart)
        {
            // Unity pauses the system once it has simulated; here isPlaying is left as it was.
            time = restart ? t : time + t;
            if (withChildren)
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Simulate(t, false, restart);
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; }
        public float velocityScale { get; set; }
    }

    public enum PrimitiveType { Quad = 5 }

    public static class QualitySettings
    {
        static int s_level = 2;
        /// <summary>
        /// The six names are fixed here; Unity lists the quality levels set up in the project.
        /// </summary>
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static float lodBias { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static int masterTextureLimit { get; set; }
        public static int antiAliasing { get; set; }
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_level + 1, applyExpensiveChanges); }
        public static void DecreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_level - 1, applyExpensiveChanges); }
    }
    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }

    // Sizes worked out from what the stand-in holds: pixels of a texture, arrays of a mesh, the managed heap.
    public static class Profiler
    {
        public static uint GetMonoUsedSize() { return (uint)GC.GetTotalMemory(false); }
        public static int GetRuntimeMemorySize(Object o)
        {
            Texture t = o as Texture;
            if (t != null) return t.width * t.height * 4;
            Mesh m = o as Mesh;
            if (m != null) return m.vertices.Length * 12 + m.uv.Length * 8 + m.triangles.Length * 4 + m.colors.Length * 16;
            return 0;
        }
    }

    public static class RenderSettings
    {
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Color ambientLight { get; set; }
    }

    public static class Graphics
    {
        /// <summary>
        /// The destination keeps its contents here; Unity copies the source texture into it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
