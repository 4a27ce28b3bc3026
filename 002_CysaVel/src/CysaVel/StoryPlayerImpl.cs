/*
 * Plays a story cutscene built from timeline sequencers. PlayStory records every camera's enabled
 * flag and keeps the role-arrange and finish callbacks. It then either reuses the story root
 * already in the scene or loads "CopyStory/<name>/Root" asynchronously from the object pool. Once
 * the root exists, OnLoadResFin reads its USRootInfo, hooks start on the first sequencer and
 * finish/stop on the last, and plays the first. OnPlayFin, reached by playback ending, stopping or
 * Stop, closes the skip page, runs the finish callback, destroys the story, restores cameras and
 * sends an end event.
 */
using Battle;
using CysaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JaltaVan;

namespace CysaVel
{
	public class StoryPlayerImpl : IStoryPlayer
	{
        USSequencer curPlayer; // 当前正在播放的剧情时间轴
        private string curPlayStoryRes = string.Empty; // 当前剧情资源
        private string curNeedPlayStoryName = string.Empty; //当前要播放的剧情名

        private GameObject m_curStoryObject;
        private USRootInfo m_rootInfo;

        private Void_Void playFinCB;
        private Void_StoryMono roleArrangeCB;

        /// <summary>
        /// Set true only by the first sequencer's PlaybackStarted and false only in OnPlayFin, so
        /// it is still false while the prefab is loading.
        /// </summary>
        private bool isPlaying = false;

		/// <summary>
		/// 播放开始的时候 记录所有摄像机的状态, 播放完毕便恢复摄像机状态
		/// </summary>
        private Dictionary<Camera, bool /*原有的摄像机enabled状态*/ > currentCameras = null;
		public StoryPlayerImpl()
		{
		}

		/// <summary>
		/// 开启
		/// </summary>
		public void Start()
		{
            // Resets playback state but leaves m_curStoryObject untouched; ShutDown also drops
            // that reference.
            curPlayStoryRes     = string.Empty;
            curPlayer           = null;
            playFinCB           = null;
            roleArrangeCB       = null;
            isPlaying           = false;
            m_rootInfo           = null;
            curNeedPlayStoryName = string.Empty;
		}

		/// <summary>
		/// 关闭
		/// </summary>
		public void ShutDown()
		{
            curPlayStoryRes     = string.Empty;
            curPlayer           = null;
            playFinCB           = null;
            roleArrangeCB       = null;
            isPlaying           = false;
            m_rootInfo          = null;
            m_curStoryObject    = null;
            curNeedPlayStoryName = string.Empty;
		}

        private void TurnOffShadowLight()
        {
        }

        private void TurnOnShadowLight()
        {
        }

		/// <summary>
        /// 播放开场剧情
		/// </summary>
        public void PlayStory(string storyRes, Void_StoryMono aRoleArrangeCB, Void_Void aPlayFinCB)
		{
			// curPlayStoryRes is set only after OnLoadResFin starts playback and is emptied by
			// Clear. A repeat call for the running story therefore returns before cameras or
			// callbacks are touched.
			if (curPlayStoryRes == storyRes) return;

            // FindObjectsOfTypeAll also returns inactive cameras, so their disabled state is
            // restored as well; the dictionary is rebuilt on each call.
            Camera[] cameras = Resources.FindObjectsOfTypeAll<Camera>();
            currentCameras = new Dictionary<Camera, bool>();
            foreach (Camera camera in cameras)
            {
                currentCameras.Add(camera, camera.enabled);
            }

			TurnOffShadowLight();

            playFinCB = aPlayFinCB;
            roleArrangeCB = aRoleArrangeCB;

            //说明场景中已经有了动画保存的本地数据，只需要从本地数据中获取时间轴，
            //然后从中获取所有的sequencer，然后通过sequencer将保存在本地的音乐等播放即可
            if (null != curPlayer && curPlayer.gameObject.name == storyRes && null != m_curStoryObject)
            {
                OnLoadResFin(storyRes, null);
            }
            //场景中没有动画数据，通过动画数据的名字加载动画数据
            else
            {
                // LoadStoryRes reaches OnLoadResFin through OnLoadStoryComplete once the pool
                // delivers the prefab.
                LoadStoryRes(storyRes, OnLoadResFin);
            }

            UIPageManager.Instance.HideOpenningPage("Loading/UICgDecsPage");
            UISkipPage uiSkip = UIPageManager.Instance.OpenPage("UISkipPage", string.Empty, true) as UISkipPage;
            // The skip button goes through the story manager rather than calling this player
            // directly.
            uiSkip.SetSkipCallback(() => { StoryMgrFact.Inst().Stop(); });
		}

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="go"></param>
        public void SetPlayerGo(GameObject go)
        {
            if (null == go)
            {
                LogFact.Inst().LogError("error! StoryPlayerImpl.SetPlayerGo(null) failed!");
                return;
            }

            USSequencer seq = null;
            // Assigns and tests in one step; curPlayer is left unchanged on either failure.
            if (null == (seq = go.GetComponent<USSequencer>()))
            {
                LogFact.Inst().LogError("error! StoryPlayerImpl.SetPlayerGo(" + go.name + ") failed!");
                return;
            }

            this.curPlayer = seq;
        }

		/// <summary>
		/// 暂停播放剧情
		/// </summary>
		public void Pause()
		{

			// GetStoryPlayer may adopt any USSequencer in the scene, so pausing works even when no
			// story was started here.
			if (null != GetStoryPlayer())
			{
				curPlayer.Pause();
			}
		}

		/// <summary>
		/// 是否播动中
		/// </summary>
		public bool IsPlaying()
		{
			return isPlaying;
		}

		/// <summary>
		/// 恢复播放
		/// </summary>
		public void Resume()
		{
			// With no sequencer, resuming is treated as finishing. The callback is cleared so it
			// fires at most once through this path.
			if (null != curPlayer)
			{
				curPlayer.Play();
			}
			else if (playFinCB != null)
			{
				playFinCB();
				playFinCB = null;
			}
		}

        /// <summary>
        /// 停止播放
        /// </summary>
        public void Stop()
        {
            // Runs the full finish path even when nothing is playing: callback, Clear, camera
            // restore and the end event.
            OnPlayFin(null);
        }

        /// <summary>
        /// Every early return leaves curPlayStoryRes empty, so a later PlayStory for the same name
        /// is not blocked; res is not read.
        /// </summary>
        private void OnLoadResFin(string storyRes, object res)
        {
            if( null == m_curStoryObject )
            {
                return;
            }

            m_rootInfo = m_curStoryObject.GetComponent<USRootInfo>();

            if (null == m_rootInfo)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("Can't find USRootInfo: " + storyRes);
                return;
            }

            curPlayer = m_rootInfo.firstUS;
            if (null == curPlayer)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("curPlayer == null");
                return;
            }

            USSequencer lastPlayer = m_rootInfo.lastUS;
            if (null == lastPlayer)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("lastPlayer == null");
                return;
            }

            // End is watched on lastUS and start on firstUS. isPlaying therefore spans from the
            // first sequencer starting to the last one finishing or being stopped.
            lastPlayer.PlaybackFinished = OnPlayFin;
            lastPlayer.PlaybackStopped = OnPlayFin;

            curPlayer.PlaybackStarted = OnPlayStart;
            
            curPlayer.Play();

            // Set only after a successful Play, which is what arms the duplicate guard in
            // PlayStory.
            curPlayStoryRes = storyRes;

            SceneEvent ev = new Event_CopyAnimLoadFin();
            SceneEventManager.SendEvent(ev);
        }

        /// <summary>
        /// 清理场景动画的story资源
        /// </summary>
        public void Clear()
        {
            // Unity defers Destroy to the end of the frame. The unload coroutine waits for the end
            // of the frame so the destroyed story no longer holds its assets.
            GameObject.Destroy(m_curStoryObject);
            m_curStoryObject = null;
            RunCoroutine.Run(UnloadStoryRes());
            
            curPlayStoryRes = string.Empty;
            curPlayer = null;
            m_rootInfo = null;
        }

        IEnumerator UnloadStoryRes()
        {
            yield return new WaitForEndOfFrame();
            Resources.UnloadUnusedAssets();
        }

        private void OnPlayStart(USSequencer sequencer)
        {
            isPlaying = true;
        }

        private void OnPlayFin(USSequencer sequencer)
        {
            // The skip page is closed only if it is the current page.
            var uiSip = UIPageManager.Instance.CurPage as UISkipPage;
            if (null != uiSip)
            {
                uiSip.Close();
            }

            UIPageManager.Instance.ShowOpenningPage();

            // The callback runs before Clear, so it can still see the story object and curPlayer.
            if (playFinCB != null)
            {
                playFinCB();
            }

            Clear();

            isPlaying = false;

			//播放结束后 恢复摄像机状态
			if (null != currentCameras)
			{
                // A camera destroyed during the story compares equal to null through Unity's
                // operator, so it is skipped.
                foreach (KeyValuePair<Camera, bool> pair in currentCameras)
				{
					if (null != pair.Key)
					{
						pair.Key.enabled = pair.Value;
					}
				}
			}

			TurnOnShadowLight();

			UIManager.Instance.SetAllLayerVisible(true);

            SceneEvent ev = new Event_CopyAnimEnd();
            SceneEventManager.SendEvent(ev);
        }

        /// <summary>
        /// Finds a scene object by name and runs roleArrangeCB only when its StoryMonoHandler has a
        /// role tree. Returns the object either way, or null if the name is not found.
        /// </summary>
        GameObject PrepareStoryRes(string name)
        {
            GameObject storyGo = GameObject.Find(name);
            if (null == storyGo)
            {
                LogFact.Inst().LogWarning("error! not found " + name + " in scene");
                return null;
            }

            GameObject roleTree = GetRoleTree(storyGo);

            if (null == roleTree)
            {
                return storyGo;
            }

            if (null != roleArrangeCB)
            {
                //处理和role相关的动画
                roleArrangeCB(storyGo.GetComponent<StoryMonoHandler>());
            }

            return storyGo;
        }

        //获取动画时间工程asset 并开始播放
        void OnLoadStoryComplete(UnityEngine.Object asset)
        {
            // The cast yields null if the pooled asset is not a GameObject, which takes the
            // warning branch.
            m_curStoryObject = asset as GameObject;
            if (null != m_curStoryObject)
            {
                m_curStoryObject.name = "Root";
                m_curStoryObject.transform.parent = null;

                //获取主节点信息
                m_rootInfo = m_curStoryObject.GetComponent<USRootInfo>();
                if (null != m_rootInfo)
                {
                    // Init runs before OnLoadResFin reads firstUS and lastUS.
                    m_rootInfo.Init();
                }

                // The pool callback carries only the asset, so the name comes from
                // curNeedPlayStoryName stored by LoadStoryRes.
                OnLoadResFin(curNeedPlayStoryName, null);
            }
            else
            {
                LogFact.Inst().LogWarning("Load Story Prefab Failed! name:" + curNeedPlayStoryName);
            }
        }

		/// <summary>
		/// 加载指定的剧情资源
		/// </summary>
		/// <param name="name">加载的剧情的名称</param>
        /// <param name="finCB">剧情加载后的回调</param>
        void LoadStoryRes(string name, Void_Str_Obj finCB)
		{
			curNeedPlayStoryName = name;
            // For example, name "Intro" gives "CopyStory/Intro/Root".
            string path = "CopyStory/" + name + "/Root";

            GameObjectPoolManager.Instance.GetGameObjectAsync(path, OnLoadStoryComplete);
		}

		/// <summary>
		/// Lazily falls back to the first USSequencer found in the scene and caches it in
		/// curPlayer.
		/// </summary>
		USSequencer GetStoryPlayer()
		{
            if (null == this.curPlayer)
            {
                this.curPlayer = UnityEngine.Object.FindObjectOfType<USSequencer>();
            }

			return curPlayer;
		}

        /// <summary>
        /// Returns null when the object or its StoryMonoHandler is missing, otherwise the handler's
        /// roleTree, which may itself be null.
        /// </summary>
        GameObject GetRoleTree(GameObject go)
        {
            if (null == go)
            {
                return null;
            }

            StoryMonoHandler mono = go.GetComponent(typeof(StoryMonoHandler)) as StoryMonoHandler;
            if (null == mono)
            {
                return null;
            }

            return mono.roleTree;
        }
	}
}
