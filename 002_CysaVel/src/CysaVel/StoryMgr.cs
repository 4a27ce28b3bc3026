/*
 * Lazy singleton factories for the story manager and story player, plus the manager itself, which
 * forwards to the shared player. Start plays a named story. PlayDialog pauses the player for a
 * dialog episode, and OnDlgFin resumes it. Stop halts both the player and any simple dialog, then
 * restores time scale. The private helpers place role objects on hook objects and choose a prop
 * hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CysaVel
{
    public class StoryMgrFact
    {
        private static IStoryMgr inst;
        public static IStoryMgr Inst()
        {
            if (inst == null)
            {
                inst = new StoryMgrImpl();
            }
            return inst;
        }
    }

    public class StoryPlayerFact
    {
        private static IStoryPlayer inst;
        public static IStoryPlayer Inst()
        {
            if (inst == null)
            {
                inst = new StoryPlayerImpl();
            }
            return inst;
        }
    }
    

    public class StoryMgrImpl : IStoryMgr
    {
        private StoryMonoHandler monoHandler;
        /// <summary>
        /// Shares the player instance that StoryPlayerFact.Inst returns to any other caller.
        /// </summary>
        private IStoryPlayer storyPlayer = StoryPlayerFact.Inst();
        private Void_Void onStoryFinCB = null;
        private string curStoryName = string.Empty;

        public void PreloadRes(string story_name)
        {

        }
        /// <summary>
        /// Records the name, starts the player, then plays the story with OnStoryFinish as its end
        /// callback.
        /// </summary>
        public void Start(string story_name)
        {
            curStoryName = story_name;
            storyPlayer.Start();
            storyPlayer.PlayStory(story_name, null, OnStoryFinish);
        }

        public void ShutDown()
        {
            storyPlayer.ShutDown();
            curStoryName = string.Empty;
            onStoryFinCB = null;
            monoHandler = null;
        }

        public void UnLoadAllStoryBundle()
        {
        }

        public bool IsStoryPlaying()
        {
            return storyPlayer.IsPlaying();
        }


        /// <summary>
        /// The story stays paused while the dialog episode plays; OnDlgFin resumes it when the
        /// episode ends.
        /// </summary>
        public void PlayDialog(int dialog_id, Void_Void onDlgFinCB)
        {
            storyPlayer.Pause();
            DialogManager.Instance.PlayEpisode(dialog_id, EpisodeType.NORMAL, null, OnDlgFin);
        }

        /// <summary>
        /// Stops the story and any running simple dialog, then puts Time.timeScale back to 1, as
        /// StoryMonoHandler.OnDestroy also does.
        /// </summary>
        public void Stop()
        {
            storyPlayer.Stop();
            if (SimpleDialogMgr.Inst.IsPlaying)//对话正在播放就强制停止播放
                SimpleDialogMgr.Inst.StopPlay();
            Time.timeScale = 1;
        }

        public void Pause()
        {

        }
        public void Resume()
        {
        }

        public void ReSetStoryPlay()
        {
            storyPlayer.ShutDown();
        }

       
        /// <summary>
        /// Ignored when no story is playing; otherwise the event must be an Event_CopyAnimStart,
        /// since the cast throws for other types, and its DialogId is played.
        /// </summary>
        private void OnStoryDialog(SceneEvent data)
        {
            if (!storyPlayer.IsPlaying())
                return;
            Event_CopyAnimStart evt = (Event_CopyAnimStart)data;
            int param = evt.DialogId;
            PlayDialog(param, OnDlgFin);
        }

        private void OnDlgFin()
        {
            storyPlayer.Resume();
        }

      
        private void OnEntryStoryFinFirstEntry()
        {
            if (onStoryFinCB != null)
            {
                onStoryFinCB();
            }
        }

        private void OnStoryPreloadFin(string name, object obj)
        {
            // The loaded object must be a GameObject; the cast throws otherwise.
            storyPlayer.SetPlayerGo((GameObject)obj);
        }

        public bool IsThereStory(EStoryChanceID id)
        {
            return true;
        }

        /// <summary>
        /// A resource name of NULL in any letter case counts as none and becomes empty.
        /// </summary>
        private string GetStoryAnimRes(EStoryChanceID id)
        {
            if (!IsThereStory(id))
                return string.Empty;
            string ret = string.Empty;
            if (ret.ToUpper().Equals("NULL"))
                ret = string.Empty;
            return ret;
        }

        private void OnRoleArrFirstStory(StoryMonoHandler hdMono)
        {
            if (null == hdMono.roleTree)
                return;
            hdMono.roleTree.transform.position = Vector3.zero;            
        }
        /// <summary>
        /// Setting transform.parent keeps the world position, so local position, rotation and scale
        /// are reset to sit the role exactly on the hook at unit scale.
        /// </summary>
        private void HookRole(GameObject hookGo, GameObject aRoleGo)
        {
            if (null == hookGo || null == aRoleGo)
            {
                if(UnityEngine.Debug.logger.logEnabled)
                    LogFact.Inst().LogWarning(" HookRole hookGo || aRoleGo is Null! ");
                return;
            }
            aRoleGo.SetActive(true);
            aRoleGo.transform.parent = hookGo.transform;
            aRoleGo.transform.localPosition = Vector3.zero;
            aRoleGo.transform.localScale = Vector3.one;
            aRoleGo.transform.localRotation = Quaternion.identity;
        }
        /// <summary>
        /// Returns the first non-null hook with no direct child whose name contains CH_, or null if
        /// none qualifies or monoHandler is null; e.g. [null, A with child CH_Body, B] gives B.
        /// </summary>
        private GameObject GetPropHookGo(List<GameObject> hookGoes)
        {
            GameObject hookGo = null;
            if (null == monoHandler)
                return null;
            for (int i = 0, icnt = hookGoes.Count; i < icnt; ++i)
            {
                GameObject go = hookGoes[i];
                if (null == go)
                    continue;
                bool bSkinMeshHook = false;
                for (int j = 0, jcnt = go.transform.childCount; j < jcnt; ++j)
                {
                    if (go.transform.GetChild(j).gameObject.name.Contains("CH_"))
                    {
                        bSkinMeshHook = true;
                        break;
                    }
                }
                if (bSkinMeshHook)
                    continue;
                hookGo = go;
                break;
            }
            return hookGo;
        }

        private void OnStoryFinish()
        {
        }
    }
}
