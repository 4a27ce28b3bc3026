using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Instances of prefabs kept for reuse, one pool per prefab path. Regist loads the prefab and makes
/// instances ahead; Get* hands out an idle instance or a new one, marked with its pool's
/// GameObjectPoolId; Unspawn (at once or after a delay) puts it back inactive, and destroys what no
/// pool owns. Release destroys every idle instance and forgets the pools.
/// </summary>
public class GameObjectPoolManager
{
    private class Pool
    {
        public int id;
        public string path;
        public Object prefab;
        public Stack<GameObject> idle = new Stack<GameObject>();
        public int spawned;
    }

    private static GameObjectPoolManager m_instance;

    public static GameObjectPoolManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObjectPoolManager();
            }
            return m_instance;
        }
    }

    private Dictionary<string, Pool> m_pools = new Dictionary<string, Pool>();
    private List<Pool> m_poolsById = new List<Pool>();
    private GameObject m_root;

    /// <summary>
    /// Loads the prefab (blocking) and keeps count idle instances of it ready.
    /// </summary>
    public void Regist(string path, int count)
    {
        Pool pool = GetPool(path, null);
        if (pool == null)
        {
            return;
        }
        for (int i = pool.idle.Count; i < count; i++)
        {
            GameObject go = NewInstance(pool);
            go.SetActive(false);
            pool.idle.Push(go);
        }
    }

    public bool IsGameObjectCached(string path)
    {
        return m_pools.ContainsKey(path);
    }

    /// <summary>
    /// Drops the pool of path, and its idle instances, when none of its instances is out.
    /// </summary>
    public void UnRegistIfNotUsed(string path)
    {
        Pool pool;
        if (!m_pools.TryGetValue(path, out pool) || pool.spawned > 0)
        {
            return;
        }
        DestroyIdle(pool);
        m_pools.Remove(path);
        m_poolsById[pool.id] = null;
        AssetLoaderManager.Instance.prefabLoader.Unload(path);
    }

    /// <summary>
    /// An instance of the prefab at path; with autoRegist the prefab is loaded when it has no pool
    /// yet, else null then.
    /// </summary>
    public GameObject GetGameObjectDirect(string path, bool autoRegist = false)
    {
        Pool pool;
        if (!m_pools.TryGetValue(path, out pool))
        {
            if (!autoRegist)
            {
                return null;
            }
            pool = GetPool(path, null);
            if (pool == null)
            {
                return null;
            }
        }
        return Spawn(pool);
    }

    /// <summary>
    /// Gives an instance to callback once the prefab is loaded; the callback is not called when it
    /// cannot be loaded.
    /// </summary>
    public void GetGameObjectAsync(string path, LoadComplete callback)
    {
        Pool pool;
        if (m_pools.TryGetValue(path, out pool))
        {
            if (callback != null)
                callback(Spawn(pool));
            return;
        }
        AssetLoaderManager.Instance.prefabLoader.LoadAsync(path, delegate(Object asset)
        {
            Pool p = GetPool(path, asset);
            if (p != null && callback != null)
            {
                callback(Spawn(p));
            }
        });
    }

    public void Unspawn(GameObject go, float delay = 0f)
    {
        if (go == null)
        {
            return;
        }
        if (delay > 0f)
        {
            CysaVel.RunCoroutine.Run(UnspawnLater(go, delay));
            return;
        }
        GameObjectPoolId poolId = go.GetComponent<GameObjectPoolId>();
        Pool pool = poolId != null && poolId.id >= 0 && poolId.id < m_poolsById.Count ? m_poolsById[poolId.id] : null;
        if (pool == null)
        {
            Object.Destroy(go);
            return;
        }
        go.SetActive(false);
        go.transform.parent = Root().transform;
        pool.idle.Push(go);
        pool.spawned--;
    }

    public void Release()
    {
        foreach (Pool pool in m_pools.Values)
        {
            DestroyIdle(pool);
        }
        m_pools.Clear();
        m_poolsById.Clear();
    }

    private IEnumerator UnspawnLater(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        Unspawn(go);
    }

    /// <summary>
    /// The pool of path, made with the given prefab or one loaded now; null when there is none.
    /// </summary>
    private Pool GetPool(string path, Object prefab)
    {
        Pool pool;
        if (m_pools.TryGetValue(path, out pool))
        {
            return pool;
        }
        if (prefab == null)
        {
            prefab = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
        }
        if (prefab == null)
        {
            return null;
        }
        pool = new Pool() { id = m_poolsById.Count, path = path, prefab = prefab };
        m_poolsById.Add(pool);
        m_pools.Add(path, pool);
        return pool;
    }

    private GameObject Spawn(Pool pool)
    {
        GameObject go = null;
        while (go == null && pool.idle.Count > 0)
        {
            go = pool.idle.Pop();
        }
        if (go == null)
        {
            go = NewInstance(pool);
        }
        go.transform.parent = null;
        go.SetActive(true);
        pool.spawned++;
        return go;
    }

    private GameObject NewInstance(Pool pool)
    {
        GameObject go = (GameObject)Object.Instantiate(pool.prefab);
        go.name = pool.prefab.name;
        go.AddComponent<GameObjectPoolId>().id = pool.id;
        return go;
    }

    private void DestroyIdle(Pool pool)
    {
        while (pool.idle.Count > 0)
        {
            GameObject go = pool.idle.Pop();
            if (go != null)
                Object.Destroy(go);
        }
    }

    private GameObject Root()
    {
        if (m_root == null)
        {
            m_root = new GameObject("GameObjectPool");
            Object.DontDestroyOnLoad(m_root);
        }
        return m_root;
    }
}
