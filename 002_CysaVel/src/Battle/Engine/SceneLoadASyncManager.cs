/*
 * Queues GameObject loads from GameObjectPoolManager and starts the queued ones one at a time.
 * LoadASync builds a LoadASyncer and either loads it at once or adds it to waitingList.
 * OrderUpdate moves the head of waitingList into loadingList and starts an async load, but only
 * when nothing is loading and a minimum interval has passed. When the load returns, the syncer
 * leaves loadingList, which lets the next one start. Cancelling sets a flag, so that a late result
 * goes back to the pool instead of reaching loadDone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Battle.Engine
{
    public class LoadASyncer
    {
        public long syncerGUID;
        public string path;

        /// <summary>
        /// 加载的结果类型
        /// </summary>
        public object userData;

        public SceneLoadASyncManager.LoadASyncDone loadDone;

        /// <summary>
        /// 取消加载
        /// </summary>
        private bool isCancel = false;

        public SceneLoadASyncManager manager;

        public void StartLoadAsync()
        {
            // OnLoadASyncerReturn runs before the cancel check, so a cancelled load still frees
            // the single loading slot.
            GameObjectPoolManager.Instance.GetGameObjectAsync(path, (asset) =>
            {
                manager.OnLoadASyncerReturn(this);
                if (isCancel)
                {
                    GameObjectPoolManager.Instance.Unspawn(asset as GameObject);
                    return;
                }
                if (loadDone != null) loadDone.Invoke(asset as GameObject, userData, this);

            });
        }

        /// <summary>
        /// Gets the object at once but defers loadDone to the end of the frame through a coroutine
        /// on the manager. This path never enters waitingList or loadingList.
        /// </summary>
        public void StartLoadSync()
        {
            GameObject model = GameObjectPoolManager.Instance.GetGameObjectDirect(path, true);
            manager.StartCoroutine(OnLoadDoneImmediately(model));
        }
        IEnumerator OnLoadDoneImmediately(GameObject asset)
        {
            yield return new WaitForEndOfFrame();
            if (isCancel)
            {
                GameObjectPoolManager.Instance.Unspawn(asset);
                yield break;
            }
            if (loadDone != null) loadDone.Invoke(asset, userData, this);
        }

        public void CancelLoading()
        {
            isCancel = true;
        }
    }

    public class SceneLoadASyncManager : MonoBehaviour
    {
        public delegate void LoadASyncDone(GameObject go, object userData, LoadASyncer loadASyncer);

        public SceneManager sceneManager;

        public List<LoadASyncer> waitingList = new List<LoadASyncer>();
        public List<LoadASyncer> loadingList = new List<LoadASyncer>();

        private float LoadTimeIntervalCounter = 0;
        private float MinLoadTimeInterval = 0.15f;

        public void Init(SceneManager sceneManager)
        {
            this.sceneManager = sceneManager;
        }

        public void StartRunning()
        {

        }

        internal LoadASyncer LoadASync(string modelResourcePath, LoadASyncDone heroModel, object userDataObj = null, bool Immediate = false, bool IsModel = false)
        {
            LoadASyncer hlAsyncer = new LoadASyncer();

            hlAsyncer.syncerGUID = sceneManager.m_battleEngine.GetUniquedId;
            hlAsyncer.path = modelResourcePath;
            hlAsyncer.userData = userDataObj;
            hlAsyncer.loadDone = heroModel;
            hlAsyncer.manager = this;
            // A model that is needed immediately is always loaded at once, cached or not.
            if (Immediate && IsModel)
            {
                hlAsyncer.StartLoadSync();
                return hlAsyncer;
            }
            // Immediate requests, MMO scenes and CountryBattle load at once only when the path is
            // already cached; otherwise they wait in the queue like any other request.
            if (Immediate || sceneManager.sceneType == CysaVel.SceneType.MMO || sceneManager.battleType == DictBattleTypeEnum.CountryBattle)
            {
                if(GameObjectPoolManager.Instance.IsGameObjectCached(modelResourcePath))
                {
                    hlAsyncer.StartLoadSync();
                    return hlAsyncer;
                }
            }
            waitingList.Add(hlAsyncer);
            return hlAsyncer;
        }

        internal void DeleteASyncer(LoadASyncer loadSyncer)
        {
            int idx = waitingList.IndexOf(loadSyncer);
            if (idx >= 0)
            {
                waitingList.RemoveAt(idx);
            }
            else
            {
                idx = loadingList.IndexOf(loadSyncer);
                if (idx >= 0)
                {
                    loadingList.RemoveAt(idx);
                }
            }
            // A removed loading syncer still has a callback pending; the cancel flag makes that
            // callback unspawn the asset.
            loadSyncer.CancelLoading();
        }

        public void OnLoadASyncerReturn(LoadASyncer loadSyncer)
        {
            if (loadingList.Contains(loadSyncer)) loadingList.Remove(loadSyncer);
        }

        public void OrderUpdate(float deltaTime)
        {
            LoadTimeIntervalCounter += deltaTime;

            // Only one async load runs at a time. The counter keeps growing during a load, so once
            // 0.15 s have passed the next load can start as soon as loadingList is empty. For
            // example, with deltaTime 0.1 the counter reaches 0.2 on the second frame.
            if (loadingList.Count == 0 && waitingList.Count > 0 && LoadTimeIntervalCounter > MinLoadTimeInterval)
            {
                LoadTimeIntervalCounter = 0;
                LoadASyncer hlAsyncer = waitingList[0];
                waitingList.RemoveAt(0);

                loadingList.Add(hlAsyncer);

                Load(hlAsyncer);
            }
        }

        private void Load(LoadASyncer loadASyncer)
        {
            loadASyncer.StartLoadAsync();
        }

        public void Release()
        {
            // Waiting syncers have not started, so clearing the list is enough for them. Loading
            // ones are cancelled so that their results are unspawned.
            if (waitingList != null) waitingList.Clear();
            if (loadingList != null)
            {
                foreach (var asy in loadingList)
                {
                    asy.CancelLoading();
                }
                loadingList.Clear();
            }
        }
    }
}
