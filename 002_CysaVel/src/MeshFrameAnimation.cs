/*
 * Animates a character by showing meshes baked from its SkinnedMeshRenderer at the keyframe times
 * listed in DictMeshAnimation, rather than running the skinned animation. Init points it at the
 * source renderer, Animation and weapon anchors, and clones each weapon under this object. Play
 * retains the source mesh name in MeshAnimationPool, sizes a frame array for the clip and shows
 * the first frame. Update then swaps in a new frame whenever playback passes the next keyframe,
 * baking and caching any frame the pool lacks. Show and Hide switch between the source weapons'
 * Animators and those of the clones.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeshFrameAnimation : MonoBehaviour
{
    private static bool _usingMesh;
    public static bool usingMesh
    {
        get { return MeshFrameAnimation._usingMesh; }
        set { _usingMesh = value; }
    }

    public string animName = string.Empty;

    // Source
    public SkinnedMeshRenderer srcSkinnedMeshRender;
    public Animation srcAnimation;
    public GameObject root;
    public Transform srcLeftWeaponAnchor;
    public Transform srcRightWeaponAnchor;
    public Animator[] srcLeftAnimators;
    public Animator[] srcRightAnimators;

    // Dest
    public MeshFilter dstMeshFilter;
    public MeshRenderer dstMeshRenderer;
    public Transform dstLeftWeapon;
    public Transform dstRightWeapon;
    public Animation dstLeftAnimation;
    public Animation dstRightAnimation;
    public Animator[] dstLeftAnimators;
    public Animator[] dstRightAnimators;

    // Cache
    public string modelName;
    /// <summary>
    /// Key under which frames are shared in MeshAnimationPool: the source shared mesh name.
    /// modelName, by contrast, selects the keyframe table.
    /// </summary>
    string meshName = string.Empty;

    /// <summary>
    /// animTime is the looped playback time; nextTime is the time at which Update picks a new
    /// frame.
    /// </summary>
    float animTime;
    float nextTime;
    float length;

    /// <summary>
    /// True while this component holds a reference on meshName in the pool.
    /// </summary>
    bool retained;

    List<double> keyFrames;

    public void Init(GameObject root, string modelName, SkinnedMeshRenderer smr, Animation animation, Transform leftWeaponAnchor, Transform rightWeaponAnchor)
    {
        this.root = root;
        srcSkinnedMeshRender = smr;
        this.modelName = modelName;
        this.srcAnimation = animation;

        // The baked mesh is drawn by a MeshFilter and MeshRenderer on this object, using the
        // source materials.
        dstMeshFilter = NGUITools.AddMissingComponent<MeshFilter>(gameObject);
        dstMeshRenderer = NGUITools.AddMissingComponent<MeshRenderer>(gameObject);
        dstMeshRenderer.materials = srcSkinnedMeshRender.materials;

        srcLeftWeaponAnchor = leftWeaponAnchor;
        srcRightWeaponAnchor = rightWeaponAnchor;

        nextTime = float.MaxValue;

        CloneWeapon();
    }

    /// <summary>
    /// Play reads keyFrame from this same table entry, so the entry must exist before Play is
    /// called.
    /// </summary>
    public bool IsAnimUsingMesh(string animName)
    {
        return DictDataManager.Instance.dictMeshAnimation.GetByIndex(modelName, animName) != null;
    }

    public void Show()
    {
        // Already enabled means already shown, so the animator switch below is not repeated.
        if (enabled)
        {
            return;
        }
        enabled = true;
        if (dstMeshRenderer != null)
        {
            dstMeshRenderer.enabled = true;
        }

        if (srcAnimation != null)
        {
            // Stops the skinned source animation, since from here on this component poses the
            // model.
            srcAnimation.Stop();
        }

        if (srcLeftAnimators != null)
        {
            for (int i = 0; i < srcLeftAnimators.Length; i++)
            {
                // A null source Animator means that weapon object was destroyed. The clones are
                // then discarded and the remaining toggles skipped; the next Play clones the
                // weapons again.
                if (srcLeftAnimators[i] == null)
                {
                    DestroyWeapon();
                    return;
                }
                srcLeftAnimators[i].enabled = false;
            }
        }
        if (srcRightAnimators != null)
        {
            for (int i = 0; i < srcRightAnimators.Length; i++)
            {
                if (srcRightAnimators[i] == null)
                {
                    DestroyWeapon();
                    return;
                }
                srcRightAnimators[i].enabled = false;
            }
        }
        if (dstLeftAnimators != null)
        {
            for (int i = 0; i < dstLeftAnimators.Length; i++)
            {
                dstLeftAnimators[i].enabled = true;
            }
        }
        if (dstRightAnimators != null)
        {
            for (int i = 0; i < dstRightAnimators.Length; i++)
            {
                dstRightAnimators[i].enabled = true;
            }
        }
    }

    public void Hide()
    {
        if (!enabled)
        {
            return;
        }
        enabled = false;
        if (dstLeftWeapon != null)
        {
            // Clones are moved far away rather than deactivated.
            dstLeftWeapon.transform.position = new Vector3(0, 10000, 0);
        }
        if (dstRightWeapon != null)
        {
            dstRightWeapon.transform.position = new Vector3(0, 10000, 0);
        }
        if (dstMeshRenderer != null)
        {
            dstMeshRenderer.enabled = false;
        }

        // Cleared so that Replay does nothing until Play is called again.
        animName = string.Empty;

        if (srcLeftAnimators != null)
        {
            for (int i = 0; i < srcLeftAnimators.Length; i++)
            {
                if (srcLeftAnimators[i] == null)
                {
                    DestroyWeapon();
                    return;
                }
                srcLeftAnimators[i].enabled = true;
            }
        }
        if (srcRightAnimators != null)
        {
            for (int i = 0; i < srcRightAnimators.Length; i++)
            {
                if (srcRightAnimators[i] == null)
                {
                    DestroyWeapon();
                    return;
                }
                srcRightAnimators[i].enabled = true;
            }
        }
        if (dstLeftAnimators != null)
        {
            for (int i = 0; i < dstLeftAnimators.Length; i++)
            {
                dstLeftAnimators[i].enabled = false;
            }
        }
        if (dstRightAnimators != null)
        {
            for (int i = 0; i < dstRightAnimators.Length; i++)
            {
                dstRightAnimators[i].enabled = false;
            }
        }
    }

    public void Replay()
    {
        if (!string.IsNullOrEmpty(animName))
        {
            Play(animName);
        }
    }

    public void Play(string animName)
    {
        if (string.IsNullOrEmpty(animName))
        {
            CysaVel.LogFact.Inst().LogError("MeshFrameAnimation Play! cant find animation");
            return;
        }

        // When the source mesh changed, the reference on the old mesh name is released before the
        // new name is retained.
        if (meshName != srcSkinnedMeshRender.sharedMesh.name)
        {
            if (retained)
            {
                MeshAnimationPool.Instance.ReleaseModel(meshName);
                retained = false;
            }

            meshName = srcSkinnedMeshRender.sharedMesh.name;
        }
		
		if (!retained)
        {
            MeshAnimationPool.Instance.RetainModel(meshName);
            retained = true;
        }

        // Returns after retaining, so the reference is kept even when the clip is missing;
        // animName and the timing fields stay as they were.
        if (srcAnimation.GetClip(animName) == null)
        {
            return;
        }
        this.animName = animName;

        animTime = 0;
        nextTime = 0;
        // length is the loop period; keyFrames holds the clip times, in seconds, at which frames
        // are baked.
        length = srcAnimation[animName].length;

        DictMeshAnimation.Model model = DictDataManager.Instance.dictMeshAnimation.GetByIndex(modelName, animName);
        keyFrames = model.keyFrame;

        MeshAnimationPool.Instance.CreateAnimation(meshName, animName, keyFrames.Count);
        // Weapons are cloned again only when both clones are gone, for example after
        // DestroyWeapon.
        if (dstLeftWeapon == null && dstRightWeapon == null)
        {
            CloneWeapon();
        }

        if (dstLeftAnimation != null && dstLeftAnimation.GetClip(animName) != null)
        {
            dstLeftAnimation.Play(animName);
        }
        if (dstRightAnimation != null && dstRightAnimation.GetClip(animName) != null)
        {
            dstRightAnimation.Play(animName);
        }

        // Runs one step at once so the first frame shows without waiting; nextTime of 0 forces a
        // frame choice.
        Update();
    }

    void Update()
    {
        // This repeats every frame while the component is enabled without a clip, for example
        // between Init and the first Play.
        if (string.IsNullOrEmpty(animName))
        {
            CysaVel.LogFact.Inst().LogError("MeshFrameAnimation Play! cant find animation");
            return;
        }

        animTime += Time.deltaTime;
        // Nothing changes while playback is within the current loop and before the next keyframe
        // time.
        if (animTime <= length && animTime <= nextTime)
        {
            return;
        }

        // Wraps past the end of the clip; for example, length 0.8 and animTime 0.85 give 0.05.
        animTime %= length;

        int frame = 0;
        // Picks the last keyframe strictly before animTime, and sets nextTime to the following
        // keyframe, or to length after the last one. For example, keyFrames {0, 0.2, 0.5} with
        // length 0.8 and animTime 0.3 give frame 1 and nextTime 0.5. If no keyframe is earlier,
        // frame stays 0 and nextTime keeps its value.
        for (int i = 0; i < keyFrames.Count; i++)
        {
            if (keyFrames[i] < animTime)
            {
                frame = i;
                if (frame < keyFrames.Count - 1)
                {
                    nextTime = (float)keyFrames[frame + 1];
                }
                else
                {
                    nextTime = length;
                }
            }
        }

        CacheFrame cacheFrame = MeshAnimationPool.Instance.GetFrame(meshName, animName, frame);

        if (cacheFrame == null)
        {
            // Samples the source clip at exactly the keyframe time. The state is enabled at full
            // weight only for Sample, then reset and disabled so the source Animation does not
            // keep playing it.
            srcAnimation.Stop();

            AnimationState animState = srcAnimation[animName];
            animState.time = (float)keyFrames[frame];
            animState.enabled = true;
            animState.weight = 1;
            srcAnimation.Sample();
            animState.weight = 0;
            animState.time = 0;
            animState.enabled = false;

            cacheFrame = new CacheFrame();
            cacheFrame.time = (float)keyFrames[frame];
            cacheFrame.mesh = new Mesh();
            
            // Captures the skinned mesh in the pose just sampled.
            srcSkinnedMeshRender.BakeMesh(cacheFrame.mesh);

            // Anchor matrices are moved from world space into root's local space. toSkin then
            // rotates them 90 degrees about X and applies root's local scale. The cloned weapons,
            // parented to this object, use the result as local values.
            Matrix4x4 toThisCoordinate = root.transform.localToWorldMatrix.inverse;
            Matrix4x4 toSkin = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(90, 0, 0), root.transform.localScale);

            if (srcLeftWeaponAnchor != null)
            {
                Matrix4x4 m = toSkin * toThisCoordinate * srcLeftWeaponAnchor.localToWorldMatrix;
                cacheFrame.leftPosition = ExtractTranslationFromMatrix(ref m);
                cacheFrame.leftAngle = ExtractRotationFromMatrix(ref m);
                cacheFrame.leftScale = ExtractScaleFromMatrix(ref m);
            }

            if (srcRightWeaponAnchor != null)
            {
                Matrix4x4 m = toSkin * toThisCoordinate * srcRightWeaponAnchor.localToWorldMatrix;
                cacheFrame.rightPosition = ExtractTranslationFromMatrix(ref m);
                cacheFrame.rightAngle = ExtractRotationFromMatrix(ref m);
                cacheFrame.rightScale = ExtractScaleFromMatrix(ref m);
            }

            // Stored for every other instance that shares this mesh name and clip.
            MeshAnimationPool.Instance.PutFrame(meshName, animName, frame, cacheFrame);
        }

        dstMeshFilter.mesh = cacheFrame.mesh;
        if (dstLeftWeapon != null)
        {
            this.dstLeftWeapon.localPosition = cacheFrame.leftPosition;
            this.dstLeftWeapon.localRotation = cacheFrame.leftAngle;
            this.dstLeftWeapon.localScale = cacheFrame.leftScale;
        }
        if (dstRightWeapon != null)
        {
            this.dstRightWeapon.localPosition = cacheFrame.rightPosition;
            this.dstRightWeapon.localRotation = cacheFrame.rightAngle;
            this.dstRightWeapon.localScale = cacheFrame.rightScale;
        }
    }

    /// <summary>
    /// Releases the pool reference, so the shared frames can be dropped once the count reaches
    /// zero.
    /// </summary>
    void OnDestroy()
    {
        if (retained)
        {
            MeshAnimationPool.Instance.ReleaseModel(meshName);
        }
    }

    public void CloneWeapon()
    {
        // Only the first child of each anchor is cloned and parented to this object; the source
        // Animators are set to CullUpdateTransforms.
        if (srcLeftWeaponAnchor && srcLeftWeaponAnchor.childCount > 0)
        {
            srcLeftAnimators = srcLeftWeaponAnchor.GetComponentsInChildren<Animator>();
            for (int i = 0; i < srcLeftAnimators.Length; i++)
            {
                srcLeftAnimators[i].cullingMode = AnimatorCullingMode.CullUpdateTransforms;
            }
            dstLeftWeapon = Instantiate(srcLeftWeaponAnchor.GetChild(0).gameObject).transform;
            dstLeftWeapon.SetParent(transform);
            dstLeftAnimation = dstLeftWeapon.GetComponentInChildren<Animation>();
            dstLeftAnimators = dstLeftWeapon.GetComponentsInChildren<Animator>();
        }
        if (srcRightWeaponAnchor && srcRightWeaponAnchor.childCount > 0)
        {
            srcRightAnimators = srcRightWeaponAnchor.GetComponentsInChildren<Animator>();
            for (int i = 0; i < srcRightAnimators.Length; i++)
            {
                srcRightAnimators[i].cullingMode = AnimatorCullingMode.CullUpdateTransforms;
            }
            dstRightWeapon = Instantiate(srcRightWeaponAnchor.GetChild(0).gameObject).transform;
            dstRightWeapon.SetParent(transform);
            dstRightAnimation = dstRightWeapon.GetComponentInChildren<Animation>();
            dstRightAnimators = dstRightWeapon.GetComponentsInChildren<Animator>();
        }
    }


    public void DestroyWeapon()
    {
        // All references are cleared so that the next Play sees both clones as null and clones
        // again.
        srcLeftAnimators = null;
        if (dstLeftWeapon != null)
        {
            Destroy(dstLeftWeapon.gameObject);
        }
        dstLeftWeapon = null;
        dstLeftAnimation = null;
        dstLeftAnimators = null;
        srcRightAnimators = null;
        if (dstRightWeapon != null)
        {
            Destroy(dstRightWeapon.gameObject);
        }
        dstRightWeapon = null;
        dstRightAnimation = null;
        dstRightAnimators = null;
    }

    /// <summary>
    /// Reads the translation column of the matrix.
    /// </summary>
    public static Vector3 ExtractTranslationFromMatrix(ref Matrix4x4 matrix)
    {
        Vector3 translate;
        translate.x = matrix.m03;
        translate.y = matrix.m13;
        translate.z = matrix.m23;
        return translate;
    }

    public static Quaternion ExtractRotationFromMatrix(ref Matrix4x4 matrix)
    {
        // Columns 2 and 1 serve as the forward and up axes that LookRotation builds the rotation
        // from.
        Vector3 forward;
        forward.x = matrix.m02;
        forward.y = matrix.m12;
        forward.z = matrix.m22;

        Vector3 upwards;
        upwards.x = matrix.m01;
        upwards.y = matrix.m11;
        upwards.z = matrix.m21;

        return Quaternion.LookRotation(forward, upwards);
    }

    public static Vector3 ExtractScaleFromMatrix(ref Matrix4x4 matrix)
    {
        Vector3 scale;
        // Each scale component is the length of one basis column, including its fourth-row entry.
        scale.x = new Vector4(matrix.m00, matrix.m10, matrix.m20, matrix.m30).magnitude;
        scale.y = new Vector4(matrix.m01, matrix.m11, matrix.m21, matrix.m31).magnitude;
        scale.z = new Vector4(matrix.m02, matrix.m12, matrix.m22, matrix.m32).magnitude;
        return scale;
    }
}
