/*
 * Loads assets through Unity's Resources API with reference counting, run by one MonoBehaviour
 * reached through Instance. A blocking load or a cache hit increments the count at once. An
 * asynchronous request is queued by priority, merged with other requests for the same path into
 * one multicast delegate, and started by Update while fewer than maxLoadCount loads are running;
 * the coroutine then stores the asset with one count per merged requester and fires the callbacks.
 * UnloadResource decrements the count and frees the asset at zero, a separate path loads without
 * counting or caching, and the Release methods destroy or clear entries whatever their counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 首先注意： 
/// 如果是用Resources.Load同步加载法 方式加载的资源，使用 
/// <see cref="UnloadResource"/> 系列API释放，
/// 如果是 <see cref="Shader.Find(string)"/> 获得的，使用 
/// <see cref="Resources.UnloadAsset"/> 释放。
/// （让ResourceManager引用计数）
/// </summary>

namespace AssetLoad
{
    /// <summary>
    /// Options for LoadResourceAsync; a negative timeout, the default, means the request never
    /// expires while it waits.
    /// </summary>
    public class AsyncResourceLoadParam
    {
        public ResourceLoadPriority priority = ResourceLoadPriority.High;
        public float timeout = -1;
    }

    /// <summary>
    /// One queued request: path, absolute deadline and priority; FixWaitingList may raise the
    /// deadline and the priority while it waits.
    /// </summary>
    public class ResourceLoadObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="resPath"></param>
        /// <param name="timeout"></param>
        /// <param name="priority"></param>
        public ResourceLoadObject(String resPath,
            float timeout,
            ResourceLoadPriority priority
            )
        {
            m_resPath = resPath;

            // Stores an absolute deadline in game time: with Time.time 12.5 and timeout 3 the
            // request expires at 15.5; any negative timeout becomes -1, which IsNeverTimeOut reads
            // as no deadline.
            if (timeout < 0)
            {
                m_timeoutTime = -1;
            }
            else
            {
                m_timeoutTime = Time.time + timeout;
            }
            m_priority = priority;
        }

        public string ResPath
        {
            get { return m_resPath; }
        }

        /// <summary>
        /// 是否永远不会超时
        /// </summary>
        /// <returns></returns>
        public bool IsNeverTimeOut()
        {
            return m_timeoutTime < 0;
        }

        public float TimeOutTime
        {
            get { return m_timeoutTime; }
            set { m_timeoutTime = value; }
        }

        public ResourceLoadPriority Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }

        private string m_resPath;            // 路径
        private float m_timeoutTime;         // 超时时间
        private ResourceLoadPriority m_priority;                // 优先级
    }

    /// <summary>
    /// Each successful LoadResourceBlock or LoadResourceAsync adds one count that one
    /// UnloadResource call must remove; LoadResourceAsync_WithOutRefCount adds none.
    /// </summary>
    public class ResourceManager : MonoBehaviour
    {
        /// <summary>
        /// Seconds an unloaded asset sits in m_resRemoveQueue before UpdateResToRemove frees it; a
        /// reload within that window takes it back from the queue without calling Resources.Load.
        /// </summary>
        const float m_res_unload_cache_time = 10;//资源卸载缓存时间

        private float m_checkMemoryTimer = 0f; // 上次检查内存的时间

        public static bool EnableLog = false;
        public static bool ForceBlock = false;

        private static ResourceManager instance;

        //资源容器计数器
        private Dictionary<string, OnLoadResouceAsyncDone> m_loadingCallbackList = new Dictionary<string, OnLoadResouceAsyncDone>();//正在读取的列表,防止多账号加载同东西
        /// <summary>
        /// Loaded assets by path with their reference counts; UnloadResource drops an entry when
        /// its count reaches zero, and a failed load gets no entry, so later requests for that path
        /// try the load again.
        /// </summary>
        private Dictionary<string, ObjectCounter> m_assetContainer = new Dictionary<string, ObjectCounter>();   //资源容器

        //正在加载的列表
        private Dictionary<ResourceLoadPriority, List<ResourceLoadObject>> m_waitingList_WithRef = new Dictionary<ResourceLoadPriority, List<ResourceLoadObject>>();
        /// <summary>
        /// Path index over the same ResourceLoadObject instances held in the per-priority waiting
        /// lists; every enqueue and dequeue updates both, and its Count is the number of waiting
        /// requests across all priorities.
        /// </summary>
        private Dictionary<string, ResourceLoadObject> m_waitingList_WithRef_Find = new Dictionary<string, ResourceLoadObject>();

        /// <summary>
        /// Requests whose coroutine is running, capped by maxLoadCount; their paths stay keyed in
        /// m_loadingCallbackList, so new requests for them only add a callback.
        /// </summary>
        private List<ResourceLoadObject> m_loadingList_WithRef = new List<ResourceLoadObject>();
        /// <summary>
        /// Requests started by the uncounted load path, tracked only so that path can cap itself at
        /// maxLoadCount concurrent loads.
        /// </summary>
        private List<ResourceRequest> m_loadingRequestList_NoRef = new List<ResourceRequest>();
        public int maxLoadCount = 4;
        /// <summary>
        /// Minimum gap in seconds between waiting-list timeout scans, so deadlines are checked
        /// about ten times per second instead of every frame.
        /// </summary>
        private float m_checkWaitingListTime = 0.1f; 
        private float m_last_check_removeres_time = 0;//上次检测缓存的时间
        private float m_last_check_waiting_list_time = 0;

        //将要移除的资源，（因为某些资源需要先缓存一段时间在移除掉，而不用直接删除）
        class ResToRemove
        {
            public string resPath = string.Empty;
            public UnityEngine.Object resource;
            /// <summary>
            /// Game time of the unload; the entry is freed once Time.time is at least
            /// m_res_unload_cache_time past it.
            /// </summary>
            public float fRemoveTime = 0;
        }
        /// <summary>
        /// Unloaded non-GameObject assets held for a while before being freed, kept in the order
        /// they were added, which is also the order of their removal times.
        /// </summary>
        private List<ResToRemove> m_resRemoveQueue = new List<ResToRemove>();

        /// <summary>
        /// Gets the resource from container.
        /// </summary>
        /// <param name="resourcePath">Resource path.</param>
        public UnityEngine.Object GetResource(string resourcePath)
        {
            // Plain lookup; the reference count is left unchanged, so the caller gets no claim on
            // the asset.
            if (m_assetContainer.ContainsKey(resourcePath))
            {
                return m_assetContainer[resourcePath].resource;
            }
            return null;
        }

        public int AsyncWaitingListCount()
        {
            // Counts waiting requests of every priority; requests already loading are not
            // included.
            return m_waitingList_WithRef_Find.Count;
        }

        public int AsyncWaitingListCount(ResourceLoadPriority priority)
        {
            if (m_waitingList_WithRef.ContainsKey(priority))
            {
                return m_waitingList_WithRef[priority].Count;
            }
            else
            {
                return 0;
            }
        }

        public void RemoveWaitingList(ResourceLoadPriority priority)
        {
            if (m_waitingList_WithRef.ContainsKey(priority))
            {
                List<ResourceLoadObject> tmpList = m_waitingList_WithRef[priority];
                // Cancels every waiting request of this priority: each is taken out of the
                // callback map, its priority list and the path index, then its merged callbacks
                // get null. Going backwards keeps RemoveAt from shifting items not yet visited;
                // requests already loading are not affected.
                for (int i = tmpList.Count - 1; i >= 0; i--)
                {
                    ResourceLoadObject loadObject = tmpList[i];
                    OnLoadResouceAsyncDone asyncCallBack = m_loadingCallbackList[loadObject.ResPath];
                    m_loadingCallbackList.Remove(loadObject.ResPath);
                    tmpList.RemoveAt(i);
                    m_waitingList_WithRef_Find.Remove(loadObject.ResPath);

                    //已经超时，返回空
                    if (asyncCallBack != null)
                    {
                        asyncCallBack(loadObject.ResPath, null);
                    }
                }
            }
        }

        public static ResourceManager Instance
        {
            get
            {
                // Lazy singleton: reuses a ResourceManager already in the scene, or else creates a
                // host GameObject kept across scene loads, so its containers and coroutines
                // survive scene changes.
                if (instance == null)
                {
                    instance = FindObjectOfType<ResourceManager>();
                    if (instance == null)
                    {
                        GameObject obj = new GameObject("ResourceManager");
                        DontDestroyOnLoad(obj);
                        instance = obj.AddComponent<ResourceManager>();
                    }
                }

                return instance;
            }
        }
        /// <summary>
        ///  读自己Resource资源接口
        ///  额外引用+1
        /// </summary>
        /// <param name="resourcePath">Resource path.</param>
        public UnityEngine.Object LoadResourceBlock(string resourcePath)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                return null;
            }

            Object asset = null;
            // A cached asset only gains a count; the caller must pair this call with one
            // UnloadResource.
            if (m_assetContainer.ContainsKey(resourcePath))
            {
                m_assetContainer[resourcePath].counter++;
                asset = m_assetContainer[resourcePath].resource;
            }
            else
            {

                // An asset still waiting in the removal cache is reclaimed instead of reloaded;
                // taking it out of the queue stops UpdateResToRemove from freeing it.
                if (m_resRemoveQueue.Count > 0)
                {
                    for (int i = 0; i < m_resRemoveQueue.Count; i++)
                    {
                        ResToRemove tmp = m_resRemoveQueue[i];
                        if (tmp.resPath == resourcePath)
                        {
                            asset = tmp.resource;
                            m_resRemoveQueue.RemoveAt(i);
                            break;
                        }
                    }
                }

                if (asset == null)
                {
                    if (EnableLog)
                    {
                        Debug.Log(string.Format("<color=red>Block Load: {0}\t{1}</color>", resourcePath, Time.realtimeSinceStartup));
                    }
                    asset = Resources.Load(resourcePath);
                    if (EnableLog)
                    {
                        Debug.Log(string.Format("<color=red>Block Done: {0}\t{1}</color>", resourcePath, Time.realtimeSinceStartup));
                    }
                }

                // Only a non-null asset is stored, so a missing path gets no entry and no count,
                // and each later call tries Resources.Load again.
                if (asset != null)
                {
                    m_assetContainer.Add(resourcePath, new ObjectCounter(asset));
                }
                else
                {
                    if (Debug.logger.logEnabled)
                    {
                        Debug.Log("LoadResourceBlock_NULL: " + resourcePath);
                    }

                    if (EnableLog)
                    {
                        // With logging on, misses for paths containing animation/dongzuo or ending
                        // in _phy are not reported as errors.
                        if (resourcePath.Contains("animation/dongzuo") || resourcePath.EndsWith("_phy"))
                        {
                            //ignor else not exist file 
                        }
                        else
                        {
                            Debug.LogError(resourcePath + "\t file not exist! LoadResourceBlock()");
                        }
                    }
                }
            }

            return asset;
        }

        /// <summary>
        /// 异步加载资源，额外引用+1
        /// </summary>
        /// <param name="resourcePath">Resource path.</param>
        /// <param name="asyncCallBack">Async call back.</param>
        public void LoadResourceAsync(string resourcePath, OnLoadResouceAsyncDone asyncCallBack, AsyncResourceLoadParam param = null)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                if (asyncCallBack != null)
                {
                    asyncCallBack(resourcePath, null);
                }
                return;
            }

            // Already loaded: the count rises and the callback runs synchronously, before this
            // method returns.
            if (m_assetContainer.ContainsKey(resourcePath))
            {
                m_assetContainer[resourcePath].counter++;
                if (asyncCallBack != null)
                {
                    if (Debug.logger.logEnabled && m_assetContainer[resourcePath].resource == null)
                    {
                        Debug.Log("LoadResourceAsync_NULL: " + resourcePath);
                    }
                    asyncCallBack(resourcePath, m_assetContainer[resourcePath].resource);
                }
            }
            else
            {
                UnityEngine.Object tmpObj = null;
                if (m_resRemoveQueue.Count > 0)
                {
                    for (int i = 0; i < m_resRemoveQueue.Count; i++)
                    {
                        ResToRemove tmp = m_resRemoveQueue[i];
                        if (tmp.resPath == resourcePath)
                        {
                            tmpObj = tmp.resource;
                            m_resRemoveQueue.RemoveAt(i);
                            break;
                        }
                    }
                }

                // A path taken back from the removal cache becomes a fresh entry with count 1, and
                // the callback runs at once.
                if (tmpObj != null)
                {
                    m_assetContainer[resourcePath] = new ObjectCounter(tmpObj);
                    if (asyncCallBack != null)
                    {
                        asyncCallBack.Invoke(resourcePath, tmpObj);
                    }
                }
                else
                {
                    // A load for this path is already waiting or running; appending to its
                    // multicast delegate makes that single load answer this caller too, and adds
                    // one to the count it will store.
                    if (m_loadingCallbackList.ContainsKey(resourcePath))
                    {
                        m_loadingCallbackList[resourcePath] += (p, o) => { if (asyncCallBack != null) asyncCallBack(p, o); };
                    }
                    else
                    {
                        // The null entry followed by += leaves a delegate with exactly one
                        // invocation, which LoadResourceAsync0 later counts as one reference.
                        m_loadingCallbackList.Add(resourcePath, null);
                        m_loadingCallbackList[resourcePath] += (p, o) => { if (asyncCallBack != null) asyncCallBack(p, o); };

                        if (param == null)
                        {
                            param = new AsyncResourceLoadParam();
                        }
                        //构造loadObject
                        ResourceLoadObject loadObject = new ResourceLoadObject(resourcePath, param.timeout, param.priority);

                        // A load object is queued only if the path is neither waiting nor loading;
                        // a waiting one instead takes over the later deadline and the higher
                        // priority.
                        ResourceLoadObject wait = FindObjectInWaitingList(resourcePath);
                        if (wait != null)
                        {
                            //在等待列表里则修改相应参数
                            FixWaitingList(wait, loadObject);
                        }
                        else
                        {
                            ResourceLoadObject loading = FindObjectInLoadingList(resourcePath);
                            if (loading == null)
                            {
                                //不再loading中则添加至等待列表
                                AddWaitingList(loadObject);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 在等待列表中查找，为了防止多次加载同一资源，多次加载的话，保留优先级较高的那次加载
        /// </summary>
        /// <returns></returns>
        private ResourceLoadObject FindObjectInWaitingList(string resourcePath)
        {
            if (m_waitingList_WithRef_Find.ContainsKey(resourcePath))
            {
                return m_waitingList_WithRef_Find[resourcePath];
            }
            return null;
        }

        private ResourceLoadObject FindObjectInLoadingList(string resourcePath)
        {
            for (int i = 0; i < m_loadingList_WithRef.Count; i++)
            {
                // Linear search by path; the loading list holds at most maxLoadCount items.
                if (m_loadingList_WithRef[i].ResPath.CompareTo(resourcePath) == 0)
                {
                    return m_loadingList_WithRef[i];
                }
            }
            return null;
        }

        private ResourceLoadObject FixWaitingList(ResourceLoadObject waitingObj, ResourceLoadObject addObj)
        {
            // The later of the two deadlines is kept.
            if (addObj.TimeOutTime > waitingObj.TimeOutTime)
            {
                waitingObj.TimeOutTime = addObj.TimeOutTime;
            }

            //增大优先级移动位置
            if (addObj.Priority > waitingObj.Priority)
            {
                // A higher priority moves the object to the tail of that priority's list, behind
                // requests already queued there; a lower or equal priority leaves it where it is.
                List<ResourceLoadObject> objListOld = m_waitingList_WithRef[waitingObj.Priority];
                objListOld.Remove(waitingObj);

                waitingObj.Priority = addObj.Priority;
                List<ResourceLoadObject> objListNew = m_waitingList_WithRef[waitingObj.Priority];
                objListNew.Add(waitingObj);
            }

            return waitingObj;
        }

        private void AddWaitingList(ResourceLoadObject addObj)
        {
            if (addObj == null)
                return;
            // Priority lists are created on first use; the path index uses Add, which throws on a
            // duplicate path, so callers must check the waiting list first, as LoadResourceAsync
            // does.
            if (!m_waitingList_WithRef.ContainsKey(addObj.Priority))
            {
                m_waitingList_WithRef.Add(addObj.Priority, new List<ResourceLoadObject>());
            }
            m_waitingList_WithRef_Find.Add(addObj.ResPath, addObj);
            List<ResourceLoadObject> objList = m_waitingList_WithRef[addObj.Priority];
            objList.Add(addObj);
        }

        private bool IsNeedCacheUnloadAsset()
        {
            //这个方案主要针对ab中unload缓存时间
            //如果不缓存，unload立刻释放的时候，在某些时候反而内存在涨
            //暂时先关闭缓存功能（采用直接释放的方案）
            return false;
        }

        /// <summary>
        /// 更新ResToRemove缓存
        /// </summary>
        private void UpdateResToRemove()
        {
            // Runs at most every 2 seconds and frees only from the head: entries were appended in
            // time order, so once the first one is under 10 seconds old, none behind it are older.
            // Example: entries added at 100 and 105 and checked at 111 free the first, and the
            // loop stops at the second.
            if (Time.time - m_last_check_removeres_time < 2)
            { } //2秒查一次
            else
            {
                m_last_check_removeres_time = Time.time;
                while (m_resRemoveQueue.Count > 0)
                {
                    ResToRemove tmp = m_resRemoveQueue[0];
                    if (Time.time - tmp.fRemoveTime >= m_res_unload_cache_time)
                    {
                        m_resRemoveQueue.RemoveAt(0);
                        Resources.UnloadAsset(tmp.resource);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 卸载资源，ref-1 
        /// </summary>
        /// <param name="resourcePath">Resource path.</param>
        public void UnloadResource(string resourcePath)
        {
            // Unknown paths are ignored; the entry is dropped only when this decrement brings the
            // count to zero.
            if (m_assetContainer.ContainsKey(resourcePath))
            {
                ObjectCounter counter = m_assetContainer[resourcePath];
                int ct = --counter.counter;

                if (EnableLog)
                {
                    Debug.Log(string.Format("<color=white>Unload {0}: {1}\t{2}</color>", ct, resourcePath, Time.realtimeSinceStartup));
                }

                if (ct == 0)
                {
                    m_assetContainer.Remove(resourcePath);
                    if (counter.resource != null)
                    {
                        // GameObjects are only dropped from the container, because
                        // Resources.UnloadAsset does not accept GameObjects; their memory goes in
                        // a later UnloadUnusedResources.
                        if (counter.resource is GameObject)
                        {
                        }
                        else
                        {
                            // Other assets are either queued in m_resRemoveQueue with the current
                            // time, to be freed by UpdateResToRemove after the cache period, or
                            // freed at once, as IsNeedCacheUnloadAsset decides.
                            if (IsNeedCacheUnloadAsset())
                            {
                                ResToRemove tmpRes = new ResToRemove();
                                tmpRes.resPath = resourcePath;
                                tmpRes.resource = counter.resource;
                                tmpRes.fRemoveTime = Time.time;
                                m_resRemoveQueue.Add(tmpRes);
                            }
                            else
                            {
                                Resources.UnloadAsset(counter.resource);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 强制释放一个资源
        /// 如果外面还有引用，会造成未知的情况
        /// 请小心使用
        /// 请开发者自觉地不要引用已经销毁了的资源
        /// 可以造成立即释放效果
        /// </summary>
        /// <param name="resourcePath"></param>
        public void UnloadResourceImmediate(string resourcePath)
        {
            // Same decrement as UnloadResource, but with no GameObject check and no removal cache;
            // the entry is removed only together with a non-null resource, so one holding null
            // stays at count zero.
            if (m_assetContainer.ContainsKey(resourcePath))
            {
                ObjectCounter counter = m_assetContainer[resourcePath];
                int ct = --counter.counter;
                if (ct == 0)
                {
                    if (null != m_assetContainer[resourcePath].resource)
                    {
                        Resources.UnloadAsset(m_assetContainer[resourcePath].resource);

                        m_assetContainer.Remove(resourcePath);
                    }
                }
            }
        }

        public void UnloadUnusedAndGC(bool bGC = true)
        {
            // Managed collection runs first, so objects dropped by scripts no longer hold Unity
            // assets when UnloadUnusedAssets looks for unreferenced ones.
            if (bGC)
            {
                GC();
            }
            
            StartCoroutine(UnloadUnusedResources0());
        }

        /// <summary>
        /// 强制回收内存
        /// </summary>
        public void GC()
        {
            float t = Time.realtimeSinceStartup;
            System.GC.Collect();
            Debug.Log("ResourceManager.GC(), cost time: " + (Time.realtimeSinceStartup - t));
        }

        public void UnloadUnusedResources()
        {
            StartCoroutine(UnloadUnusedResources0());
        }

        private IEnumerator UnloadUnusedResources0()
        {
            float t = Time.realtimeSinceStartup;
            // Yielding the returned operation suspends the coroutine until the unload finishes, so
            // the logged time spans the whole operation across frames.
            yield return Resources.UnloadUnusedAssets();
            Debug.Log("ResourceManager.UnloadUnusedResources(), cost time: " + (Time.realtimeSinceStartup - t));
        }

        /// <summary>
        /// Unloads the resource by tage.
        /// </summary>
        /// <param name="tag">Tag.</param>
        public void UnloadResourceByTage(string tag)
        {
            // Iterates a copy because UnloadResource removes entries from m_assetContainer, which
            // would break an enumerator over the dictionary itself. Each tagged GameObject loses
            // one count, not all of them.
            foreach (KeyValuePair<string, ObjectCounter> kv in new List<KeyValuePair<string, ObjectCounter>>(m_assetContainer))
            {
                if (kv.Value.resource is GameObject && (kv.Value.resource as GameObject).tag == tag)
                {
                    UnloadResource(kv.Key);
                }
            }
        }

        /// <summary>
        /// 执行资源的异步加载操作
        /// </summary>
        private IEnumerator LoadResourceAsync0(ResourceLoadObject loadObject)
        {
            
            Object asset = null;
            if (EnableLog)
            {
                Debug.Log(string.Format("<color=blue>Async Load: {0}\t{1}</color>", loadObject.ResPath, Time.realtimeSinceStartup));
            }
            // The path stays in m_loadingCallbackList for the whole load, so requests arriving
            // meanwhile append callbacks and are counted below.
            ResourceRequest request = Resources.LoadAsync(loadObject.ResPath);
            while (!request.isDone)
            {
                yield return 0;
            }
            if (EnableLog)
            {
                Debug.Log(string.Format("<color=blue>Async Done: {0}\t{1}</color>", loadObject.ResPath, Time.realtimeSinceStartup));
            }
            
            asset = request.asset;
            // A missing callback entry ends the coroutine with this exception before any count is
            // stored or any callback runs.
            if (!m_loadingCallbackList.ContainsKey(loadObject.ResPath))
            {
                throw new MissingReferenceException("LoadResourceAsync0 Missing AsynCallBack:" + loadObject.ResPath);
            }

            if (asset != null)
            {
                // Each requester added one entry to the callback, so adds one count per requester,
                // keeping any entry that a blocking load added meanwhile.
                OnLoadResouceAsyncDone pending = m_loadingCallbackList[loadObject.ResPath];
                // Example: three callers merged into one load give three invocations, so a new
                // entry starts at 3 and needs three UnloadResource calls; if a blocking load
                // stored it meanwhile with count 1, it becomes 4. A failed load stores nothing.
                int refCount = pending != null ? pending.GetInvocationList().Length : 1;
                if (m_assetContainer.ContainsKey(loadObject.ResPath))
                {
                    m_assetContainer[loadObject.ResPath].counter += refCount;
                }
                else
                {
                    m_assetContainer[loadObject.ResPath] = new ObjectCounter(asset, refCount);
                }
            }
            else
            {
                if (Debug.logger.logEnabled)
                {
                    Debug.Log("LoadResourceAsync_NULL: " + loadObject.ResPath);
                }

                if (EnableLog)
                {
                    if (loadObject.ResPath.Contains("animation/dongzuo") || loadObject.ResPath.EndsWith("_phy"))
                    {
                        Debug.LogError(loadObject.ResPath + "\t file not exist! LoadResourceAsync0(), 0");
                    }
                    else
                    {
                        Debug.LogError(loadObject.ResPath + "\t file not exist! LoadResourceAsync0(), 1");
                    }
                }
            }

            // The entry is removed before the callbacks run, so a callback that requests the same
            // path again starts a new request instead of joining the delegate being invoked.
            OnLoadResouceAsyncDone asyncCallBack = m_loadingCallbackList[loadObject.ResPath];
            m_loadingCallbackList.Remove(loadObject.ResPath);
            m_loadingList_WithRef.Remove(loadObject);

            if (asyncCallBack != null)
            {
                asyncCallBack(loadObject.ResPath, asset);
            }

            // Starts the next waiting load in this same frame instead of waiting for the next
            // Update.
            UpdateForAsyncLoad();
        }

        /// <summary>
        /// 异步加载资源 不增加引用计数
        /// </summary>
        /// <param name="resourcePath"></param>
        /// <param name="asyncCallBack"></param>
        public void LoadResourceAsync_WithOutRefCount<T>(string resourcePath, OnLoadResouceAsyncDone asyncCallBack) where T : UnityEngine.Object
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                if (asyncCallBack != null)
                {
                    asyncCallBack(resourcePath, null);
                }
                return;
            }

            // Nothing is cached or counted on this path: each call starts its own
            // Resources.LoadAsync, even for the same path, and nothing here will unload the
            // result.
            StartCoroutine(LoadResourceAsync_WithOutRefCount0<T>(resourcePath,
               delegate(string path, UnityEngine.Object asset)
               {
                   if (asyncCallBack != null)
                   {
                       asyncCallBack(path, asset);
                   }
                   return;
               }
            ));
        }

        /// <summary>
        /// 执行资源的异步加载操作 不增加引用计数
        /// </summary>
        /// <param name="resourcePath"></param>
        /// <param name="asyncCallBack"></param>
        /// <returns></returns>
        private IEnumerator LoadResourceAsync_WithOutRefCount0<T>(string resourcePath, OnLoadResouceAsyncDone asyncCallBack) where T : UnityEngine.Object
        {
            // Waits while maxLoadCount requests of this path are running; the request is added to
            // the list before the next yield, so coroutines resumed in the same frame see the new
            // count and the cap holds.
            while (m_loadingRequestList_NoRef.Count >= maxLoadCount)//同时读取的最大数量
            {
                yield return null;
            }

            if (EnableLog)
            {
                Debug.Log("ResourceManager, loadingRequestList_NoRef = " + m_loadingRequestList_NoRef.Count);
            }

            Object asset = null;
            if (EnableLog)
            {
                Debug.Log(string.Format("<color=blue>NoRef Load: {0}\t{1}</color>", resourcePath, Time.realtimeSinceStartup));
            }

            ResourceRequest request = Resources.LoadAsync<T>(resourcePath);
            if (!m_loadingRequestList_NoRef.Contains(request))
            {
                m_loadingRequestList_NoRef.Add(request);
            }

            while (!request.isDone)
            {
                yield return 0;
            }
            if (EnableLog)
            {
                Debug.Log(string.Format("<color=blue>NoRef Done: {0}\t{1}</color>", resourcePath, Time.realtimeSinceStartup));
            }
            if (m_loadingRequestList_NoRef.Contains(request))
            {
                m_loadingRequestList_NoRef.Remove(request);
            }
            asset = request.asset;

            if (asyncCallBack != null)
            {
                asyncCallBack(resourcePath, asset);
            }
            if(asset == null && Debug.logger.logEnabled) 
            {
                Debug.Log("LoadResourceAsync_WithOutRefCount0_NULL: " + resourcePath);
            }
        }


        private void Update()
        {
            // Each frame: start queued loads and expire stale waiting requests, then free
            // removal-cache entries whose time is up.
            UpdateForAsyncLoad();

            UpdateForCheckMemory();//更新内存检查
            UpdateResToRemove();//更新缓存
        }

        private void UpdateForAsyncLoad()
        {
            // Timeout scans are throttled to m_checkWaitingListTime, but starting queued loads is
            // tried on every call.
            if (Time.time - m_last_check_waiting_list_time < m_checkWaitingListTime)
            {

            }
            else
            {
                m_last_check_waiting_list_time = Time.time;
                CheckWaitingListTimeOut();
            }

            // Fills free slots up to maxLoadCount, each time taking the head of the highest
            // non-empty priority list, so each priority is first-in first-out; the object moves
            // from the path index to the loading list before its coroutine starts.
            while (m_waitingList_WithRef_Find.Count > 0)
            {
                if (m_loadingList_WithRef.Count >= maxLoadCount)//读取数量
                {
                    break;
                }

                ResourceLoadObject loadObject = null;
                //优先级从高到低查找
                for (int i = (int)ResourceLoadPriority.High; i >= 0; i--)
                {
                    if (m_waitingList_WithRef.ContainsKey((ResourceLoadPriority)i))
                    {
                        //不同优先级的队列.
                        List<ResourceLoadObject> tmpList = m_waitingList_WithRef[(ResourceLoadPriority)i];
                        if (tmpList.Count > 0)
                        {
                            loadObject = tmpList[0];
                            tmpList.RemoveAt(0);
                            break;
                        }
                    }
                }

                if (loadObject != null)
                {
                    m_loadingList_WithRef.Add(loadObject);
                    m_waitingList_WithRef_Find.Remove(loadObject.ResPath);
                    //异步加载单个资源,用引用计数
                    StartCoroutine(LoadResourceAsync0(loadObject));
                }
            }
        }

        private void CheckWaitingListTimeOut()
        {
            float curTime = Time.time;
            for (int i = (int)ResourceLoadPriority.High; i >= 0; i--)
            {
                if (m_waitingList_WithRef.ContainsKey((ResourceLoadPriority)i))
                {
                    List<ResourceLoadObject> tmpList = m_waitingList_WithRef[(ResourceLoadPriority)i];
                    for (int j = tmpList.Count - 1; j >= 0; j--)
                    {
                        ResourceLoadObject obj = tmpList[j];
                        if (obj.IsNeverTimeOut())
                        {
                            continue;
                        }

                        // Only waiting requests can expire, and a request moved to the loading
                        // list is no longer checked. An expired one is removed from the callback
                        // map, its list and the path index, and its callbacks get null.
                        if (obj.TimeOutTime <= curTime)
                        {
                            OnLoadResouceAsyncDone asyncCallBack = m_loadingCallbackList[obj.ResPath];
                            m_loadingCallbackList.Remove(obj.ResPath);
                            tmpList.RemoveAt(j);
                            m_waitingList_WithRef_Find.Remove(obj.ResPath);

                            //已经超时，返回空
                            if (asyncCallBack != null)
                            {
                                asyncCallBack(obj.ResPath, null);
                            }
                        }
                    }
                }
            }
        }

        private void UpdateForCheckMemory()
        {
        }

        public void ReleaseRes(string name)
        {
            string releaseContent = "Release: " + name + "\n";
            List<string> removeList = new List<string>();
            foreach (KeyValuePair<string, ObjectCounter> kv in m_assetContainer)
            {
                // Prefix match on the path key, so "UI" matches both "UI/Login" and
                // "UIEffect/Glow"; matches are destroyed with asset destruction allowed, whatever
                // their counts, and their keys are removed after the loop because a dictionary
                // cannot change while it is being enumerated.
                if (kv.Key.StartsWith(name))
                {
                    DestroyImmediate(kv.Value.resource, true);
                    removeList.Add(kv.Key);
                    releaseContent += string.Format("{0},\t{1},\t{2}\n", kv.Value.counter, kv.Value.resource.GetInstanceID(), kv.Key);
                }
            }

            foreach (string key in removeList)
            {
                m_assetContainer.Remove(key);
            }

            Debug.LogWarning(releaseContent);
        }

        /// <summary>
        /// ui2d 由csv控制加载机制，未加入
        /// </summary>
        public void ReleaseUI()
        {
            // Fixed prefix passed to ReleaseRes; the Models and Effect variants work the same way.
            string name = "UI";
            ReleaseRes(name);
        }

        public void ReleaseModel()
        {
            string name = "Models";
            ReleaseRes(name);
        }

        public void ReleaseEffect()
        {
            string name = "Effect";
            ReleaseRes(name);
        }

        public void ReleaseAll()
        {
            string allContent = "ReleaseAll t: " + "\n";
            foreach (KeyValuePair<string, ObjectCounter> kv in m_assetContainer)
            {
                // Destroys every cached asset whatever its count and empties the container;
                // waiting and running loads are left alone and will create new entries when they
                // finish.
                DestroyImmediate(kv.Value.resource, true);
                allContent += string.Format("{0},\t{1},\t{2}\n", kv.Value.counter, kv.Value.resource.GetInstanceID(), kv.Key);
            }
            m_assetContainer.Clear();
            Debug.LogWarning(allContent);
        }
        /// <summary>
        /// 记录ref ，ID和category
        /// </summary>
        public void LogResList()
        {
            // Lists the count, instance ID and path of each cached asset in a single warning.
            string log = "ResourceManager -> resourceList total count: " + m_assetContainer.Count + "\n";
            foreach(KeyValuePair<string, ObjectCounter> kv in m_assetContainer)
            {
                log += string.Format("{0},\t{1},\t{2}\n", kv.Value.counter, kv.Value.resource.GetInstanceID(),kv.Key);
            }
            Debug.LogWarning(log);
        }

        public void Release()
        {
            // Stopping coroutines first means in-flight loads never finish: their callbacks are
            // dropped without being called, and cleared assets are not unloaded, only forgotten.
            StopAllCoroutines();

            m_assetContainer.Clear();

            m_loadingCallbackList.Clear();

            m_waitingList_WithRef.Clear();
            m_waitingList_WithRef_Find.Clear();

            m_loadingList_WithRef.Clear();
            m_loadingRequestList_NoRef.Clear();

            m_resRemoveQueue.Clear();
        }
    }

    public class ObjectCounter
    {
        public Object resource;
        /// <summary>
        /// Starts at 1 for the request that created the entry; LoadResourceAsync0 passes the number
        /// of merged requesters instead.
        /// </summary>
        public int counter = 1;
        public ObjectCounter(Object resource,int counter = 1)
        {
            this.resource = resource;
            this.counter = counter;
        }
    }

}
