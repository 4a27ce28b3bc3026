// Stand-in for SECTR's streaming parts: a member marks an object that moves through sectors; the
// region loader streams the sectors within LoadSize around it, and the follower keeps the loader on
// a target. No sectors stand in this build, so a loader has nothing to wait for and is Loaded.
using UnityEngine;

public class SECTR_Member : MonoBehaviour
{
    public enum BoundsUpdateModes { Static, Movement }

    public BoundsUpdateModes BoundsUpdateMode;
}

public class SECTR_RegionLoader : MonoBehaviour
{
    public Vector3 LoadSize = new Vector3(100f, 100f, 100f);

    public bool Loaded { get { return true; } }
}

public class SECTR_RegionLoaderFollower : MonoBehaviour
{
    private static SECTR_RegionLoaderFollower instance;

    public SECTR_RegionLoader loader;
    private Transform target;

    public static SECTR_RegionLoaderFollower Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("SECTR_RegionLoaderFollower");
                SECTR_RegionLoader regionLoader = go.AddComponent<SECTR_RegionLoader>();
                instance = go.AddComponent<SECTR_RegionLoaderFollower>();
                instance.loader = regionLoader;
            }
            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null)
            instance = this;
        if (loader == null)
            loader = GetComponent<SECTR_RegionLoader>();
    }

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
    }

    private void LateUpdate()
    {
        if (target != null)
            transform.position = target.position;
    }
}
