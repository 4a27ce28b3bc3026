/*
 * Each LateUpdate casts a ray from the camera toward a target and collects the box-collider
 * objects it crosses. It compares them with last frame's set so that only newly blocking objects
 * are faded and only no-longer-blocking ones are restored. Fading and restoring act on every
 * Renderer under a hit object, and each renderer's layer picks an effect component through the
 * paired layersForEffect and camOccEff lists. Effect components are added to this GameObject on
 * first use and cached per effect kind. Nothing runs until SetCamera supplies an enabled camera,
 * and the target falls back to the battle player's object.
 */
using UnityEngine;
using System.Collections.Generic;

public class CamOcclutionChecker : MonoBehaviour 
{
    /// <summary>
    /// Holds one raycast hit; the frame-to-frame diff in LateUpdate matches nodes by
    /// hitInfo.transform, not by node identity.
    /// </summary>
    private class Node
    {
        public RaycastHit hitInfo;
    }
    public Transform target;
    public float alpha = 0.3f;
    public float maxDistance = 20;
    /// <summary>
    /// Negative values move the ray origin back past the camera, away from the target: with -10 the
    /// ray starts 10 units behind the camera and, at maxDistance 20, reaches 10 units in front of
    /// it.
    /// </summary>
    public float rayStartOffset = -10;
    public string transparentShader = "Transparent/Diffuse";

    /// <summary>
    /// Parallel to camOccEff: the layer name at index i selects the effect at the same index, so
    /// the two lists must stay the same length and order.
    /// </summary>
    public List<string> layersForEffect = new List<string>();
    public List<CamOccEffect> camOccEff = new List<CamOccEffect>();

    /// <summary>
    /// prevHits carries the objects faded as of last frame; curHits, restoreHits and keepHits are
    /// per-frame scratch lists emptied at the end of LateUpdate.
    /// </summary>
    private List<Node> prevHits = new List<Node>();
    private List<Node> curHits = new List<Node>();
    private List<Node> restoreHits = new List<Node>();
    private List<Node> keepHits = new List<Node>();

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static CamOcclutionChecker Instance;

    private Dictionary<CamOccEffect, CamEffBase> effectors = new Dictionary<CamOccEffect, CamEffBase>();

    /// <summary>
    /// Appends to whatever the inspector supplied; with both lists initially empty this pairs
    /// TransparentFX with dissolve and Default with transparent.
    /// </summary>
    void Awake()
    {
        Instance = this;
        layersForEffect.Add("TransparentFX");
        layersForEffect.Add("Default");
        camOccEff.Add(CamOccEffect.dissolve);
        camOccEff.Add(CamOccEffect.transparent);
    }

    private Camera camComp;

    /// <summary>
    /// Must be called with a camera before any occlusion check runs; LateUpdate returns early while
    /// this is unset or the camera is disabled.
    /// </summary>
    public void SetCamera(Camera cam)
    {
        camComp = cam;
    }

    /// <summary>
    /// Returns null for a null transform, which OnTransparent and OnRestore treat as nothing to do;
    /// otherwise the array covers the transform's own renderers as well as its children's.
    /// </summary>
    Renderer[] GetRenderer(Transform tran)
    {
        if (null == tran)
            return null;

        return tran.GetComponentsInChildren<Renderer>();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        
    }

    void LateUpdate()
    {
        if (null == camComp || !camComp.enabled)
            return;
        if (null == target)
        {
            if (null != SceneManager.Instance.m_battleView.PlayerObjCtrl)
                target = SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject.transform;
            return;
        }

		Vector3 dir = (target.position - camComp.transform.position).normalized;
        Vector3 pos = camComp.transform.position + dir * rayStartOffset;
        Ray ray = new Ray(pos, dir);
        Debug.DrawLine(pos, pos + dir * maxDistance);
        
        curHits.Clear();
        // The mask is built from the Default and TransparentFX layers directly, independent of
        // what layersForEffect holds.
        RaycastHit[] hits = Physics.RaycastAll(ray, maxDistance, (1 << LayerMask.NameToLayer("Default")) | (1 << LayerMask.NameToLayer("TransparentFX")));
        for (int s = 0; s < hits.Length; s++)
        {
            // Only colliders whose exact runtime type is BoxCollider count as occluders; other
            // collider types are ignored.
            if (hits[s].collider.GetType() != typeof(BoxCollider))
                continue;

            Node node = new Node();
            node.hitInfo = hits[s];
            if (!curHits.Contains(node))
                curHits.Add(node);
        }

        restoreHits.Clear();
        keepHits.Clear();
        // Diff step: a previous hit whose transform is hit again moves to keepHits and its match
        // leaves curHits; a previous hit with no match goes to restoreHits. Example: prev {A,B}
        // and cur {B,C} give keep {B}, restore {A}, and curHits left holding {C} to fade.
        for (int i = 0; i < prevHits.Count; i++)
        {
            Node prevHit = prevHits[i];
            bool isKeep = false;
            for (int j = 0; j < curHits.Count; j++)
            {
                Node curHit = curHits[j];
                if (prevHit.hitInfo.transform == curHit.hitInfo.transform)
                {
                    if (!keepHits.Contains(prevHit)) keepHits.Add(prevHit);
                    isKeep = true;
                    // Removing the match here is what leaves curHits holding only new hits; the
                    // break stops the inner loop right after the removal.
                    curHits.RemoveAt(j);
                    break;
                }
            }
            if (!isKeep)
            {
                if (!restoreHits.Contains(prevHit)) restoreHits.Add(prevHit);
            }
        }

        // 所有在curHits中剩余的node都是需要切换到透明shader队列
        for (int i = 0; i < curHits.Count; i++)
        {
            Node cur = curHits[i];
            if (cur.hitInfo.transform != null)
                OnTransparent(GetRenderer(cur.hitInfo.transform));
        }
        // 所有在restoreHits中的node都要恢成原来状态
        for (int i = 0; i < restoreHits.Count; i++)
        {
            Node node = restoreHits[i];
            // A previously hit object may have been destroyed since last frame; its transform then
            // compares equal to null and it is skipped rather than restored.
            if (node.hitInfo.transform != null)
                OnRestore(GetRenderer(node.hitInfo.transform));
        }

        // 因为还需要监听下一次是否需要变透明或恢复，因此要记录下这些节点的状态
        prevHits.Clear();
        // Next frame's baseline is everything currently faded: objects kept from before plus those
        // faded just now, so restored objects are forgotten.
        prevHits.AddRange(keepHits);
        prevHits.AddRange(curHits);
        restoreHits.Clear();
        curHits.Clear();
        keepHits.Clear();
    }

    /// <summary>
    /// Routes each renderer to the effect picked by its own layer, so children of one occluder may
    /// get different effects or none.
    /// </summary>
    public virtual void OnTransparent(Renderer[] rend) 
    {
        if (rend == null) return;
        for (int i = 0; i < rend.Length; i++)
        {
            CamEffBase eff = GetEffector(LayerMask.LayerToName(rend[i].gameObject.layer));
            if (null != eff)
                eff.OnTransparent(rend[i]);
        }
    }
    public virtual void OnRestore(Renderer[] rend) 
    {
        if (rend == null) return;
        for (int i = 0; i < rend.Length; i++)
        {
            CamEffBase eff = GetEffector(LayerMask.LayerToName(rend[i].gameObject.layer));
            if (null != eff)
                eff.OnRestore(rend[i]);
        }
    }

    /// <summary>
    /// Adds the effect component to this GameObject on first request and reuses it afterwards; an
    /// effect kind with no case returns null and is not cached.
    /// </summary>
    private CamEffBase GetEffector(CamOccEffect aEffector)
    {
        CamEffBase eff = null;
        if (effectors.ContainsKey(aEffector))
        {
            eff = effectors[aEffector];
        }
        else
        {
            switch (aEffector)
            {
                case CamOccEffect.dissolve:
                    {
                        eff = this.gameObject.AddComponent<DissolveCamera>();
                        effectors.Add(CamOccEffect.dissolve, eff);
                    }
                    break;
                case CamOccEffect.transparent:
                    {
                        eff = this.gameObject.AddComponent<TransCamera>();
                        effectors.Add(CamOccEffect.transparent, eff);
                    }
                    break;
                default:
                    break;
            }
        }

        return eff;
    }

    /// <summary>
    /// Finds the layer's index in layersForEffect and uses the effect at the same index in
    /// camOccEff. An unlisted layer ends with idx equal to layersForEffect.Count; with both lists
    /// at two entries that is 2, which fails the count check, logs the warning and returns null.
    /// </summary>
    private CamEffBase GetEffector(string layerName)
    {
        int idx = 0;
        for (; idx < layersForEffect.Count; ++idx)
        {
            if (layerName == layersForEffect[idx])
                break;
        }
        if (camOccEff.Count <= idx)
        {
            CysaVel.LogFact.Inst().LogWarning("error! camera effect fail! layersForEffect.count and camOccEff.count not match! ");
            return null;
        }
        
        return GetEffector(camOccEff[idx]);
    }
}
