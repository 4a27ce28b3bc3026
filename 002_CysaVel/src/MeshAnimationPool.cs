/*
 * Keeps one process-wide store of baked animation frames, grouped by model name and then by clip
 * name, with a reference count per model. Users call RetainModel before CreateAnimation, GetFrame
 * and PutFrame, and call ReleaseModel when done. Every ten seconds, Update drops the frame store
 * of each model whose count is zero, and a later RetainModel replaces it with an empty one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// One baked keyframe: the mesh, plus the local position, scale and rotation of the left and right
/// weapon at that time.
/// </summary>
public class CacheFrame
{
    public float time;
    public Mesh mesh;

    public Vector3 leftPosition;
    public Vector3 rightPosition;

    public Vector3 leftScale;
    public Vector3 rightScale;

    public Quaternion leftAngle;
    public Quaternion rightAngle;
}

public class MeshAnimationPool : MonoBehaviour
{
    public const float FRAME_DELTA = 0.1f;

    private static MeshAnimationPool instance;

    /// <summary>
    /// Created on first access on a GameObject that survives scene loads; Awake also assigns the
    /// instance.
    /// </summary>
    public static MeshAnimationPool Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("MeshAnimationPool");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MeshAnimationPool>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Frame arrays are indexed by keyframe position and hold null until PutFrame fills a slot.
    /// </summary>
    private Dictionary<string, Dictionary<string, CacheFrame[]>> cache = new Dictionary<string, Dictionary<string, CacheFrame[]>>();
    private Dictionary<string, int> modelRefrences = new Dictionary<string, int>();

    private float lastClearTime;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        lastClearTime = Time.time;
    }

    void Update()
    {
        if (Time.time - lastClearTime > 10f)
        {
            UnloadUnusedFrame();
            lastClearTime = Time.time;
        }
    }

    public void UnloadUnusedFrame()
    {
        foreach (var item in modelRefrences)
        {
            if (item.Value == 0)
            {
                // The entry is set to null rather than removed; RetainModel turns a null entry
                // back into an empty dictionary.
                cache[item.Key] = null;
            }
        }
    }

    public void RetainModel(string modelName)
    {
        if (!cache.ContainsKey(modelName) || cache[modelName] == null)
        {
            cache[modelName] = new Dictionary<string, CacheFrame[]>();
        }

        if (!modelRefrences.ContainsKey(modelName))
        {
            modelRefrences.Add(modelName, 0);
        }
        modelRefrences[modelName] = modelRefrences[modelName] + 1;
    }

    public void ReleaseModel(string modelName)
    {
        // Throws if the model was never retained, since the key would be missing.
        modelRefrences[modelName] = modelRefrences[modelName] - 1;
    }

    public void CreateAnimation(string modelName, string animName, int frameCount)
    {
        // An existing array is kept even if frameCount differs.
        if (!cache[modelName].ContainsKey(animName))
        {
            cache[modelName].Add(animName, new CacheFrame[frameCount]);
        }
    }

    public CacheFrame GetFrame(string modelName, string animName, int frame)
    {
        return cache[modelName][animName][frame];
    }

    public void PutFrame(string modelName, string animName, int frame, CacheFrame cacheFrame)
    {
        cache[modelName][animName][frame] = cacheFrame;
    }
}
