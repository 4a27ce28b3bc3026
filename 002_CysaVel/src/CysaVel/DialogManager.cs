/*
 * A singleton that starts dialog episodes and, for some episode types, first runs an NPC camera
 * move. PlayEpisode stores the new Dialog in m_curEpisode along with its type, parameter and end
 * callback. If NpcCameraFeature asks for the camera move, PlayEpisode aims the scene camera and
 * switches it to NpcFeature. OnNpcCameraFeatureEnd then starts m_curEpisode when the matching
 * scene event arrives; otherwise the episode starts at once. The first access to Instance
 * subscribes to that event through Init, and Release removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;

namespace CysaVel{
    public class DialogManager{

        /// <summary>
        /// Parameter for TASK episodes; NpcCameraFeature uses taskId to fetch the task's first
        /// target.
        /// </summary>
        public class ParamTask
        {
            public int taskId;
            public bool isAccept;
        }

        /// <summary>
        /// Parameter for TASK_TARGET_CHAT episodes; targetId selects the task target model.
        /// </summary>
        public class ParamTaskTargetChat
        {
            public int targetId;
        }

        private static DialogManager s_instance = null;

        public DialogManager()
        {
           
        }

        public static DialogManager Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new DialogManager();
                    s_instance.Init();
                }
                return s_instance;
            }
        }
        
        /// <summary>
        /// Unsubscribes and drops the instance, so the next Instance access builds a fresh one and
        /// registers it again.
        /// </summary>
        public static void Release()
        {
            if (s_instance != null)
            {
                s_instance.Destory();
            }

            s_instance = null;
        }

        public void Init()
        {
            RegisterEvent();
        }


        public void Destory()
        {
            UnregisterEvent();
        }

        private void RegisterEvent()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_NpcCameraFeatureEnd_PlayEpisode, OnNpcCameraFeatureEnd);
        }

        private void UnregisterEvent()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_NpcCameraFeatureEnd_PlayEpisode, OnNpcCameraFeatureEnd);
        }

        /// <summary>
        /// Only the latest episode is kept. A second PlayEpisode call replaces it, and the
        /// camera-end event starts whichever episode is current.
        /// </summary>
        public Dialog m_curEpisode;

        public HashSet<int> m_playedDialogs = new HashSet<int>();

        public void PlayEpisode(int epId, EpisodeType type = EpisodeType.NORMAL, object param = null,Void_Void endCB = null)
        {
            m_curEpisode = new Dialog(epId);
            m_curEpisode.m_param = param;
            m_curEpisode.m_type = type;
            m_curEpisode.m_endCB = endCB;
            if (NpcCameraFeature(type, param))
            {
                // The camera target is the target axis position lowered by modelHeight. The
                // current axis angles and the camera's local z distance are kept.
                Vector3 targetPos = SceneCameraMgr.Instance.sceneCamera.targetAxis.position;
                targetPos.y -= SceneCameraMgr.Instance.sceneCamera.modelHeight;
                Vector3 eurTarget = SceneCameraMgr.Instance.sceneCamera.curAxis.localEulerAngles;
                float disTarget = SceneCameraMgr.Instance.sceneCamera.curCamera.localPosition.z;
                SceneCameraMgr.Instance.sceneCamera.BattleTargetPos(targetPos, eurTarget, disTarget);

                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.NpcFeature);
            }
            else
            {
                m_curEpisode.StartPlay();
            }
        }


        /// <summary>
        /// REBORN_DOCTOR always returns true. TASK and TASK_TARGET_CHAT return true only when their
        /// target has targetNum1 other than -1 and isNpcCameraFeature equal to 1. Every other type
        /// returns false.
        /// </summary>
        private bool NpcCameraFeature(EpisodeType episodeType, object param)
        {
            bool isNpcPlay = false;
            switch (episodeType)
            {
                case EpisodeType.TASK:
                    ParamTask paramTask = param as ParamTask;
                    DictTaskTarget.Model taskModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(paramTask.taskId);
                    if (taskModel.targetNum1 != -1 && taskModel.isNpcCameraFeature == 1)
                    {
                        isNpcPlay = true;
                    }
                    break;
                case EpisodeType.TASK_TARGET_CHAT:
                    ParamTaskTargetChat paramTaskTargetChat = param as ParamTaskTargetChat;
                    DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetModel(paramTaskTargetChat.targetId);
                    if (targetModel.targetNum1 != -1 && targetModel.isNpcCameraFeature == 1)
                    {
                        isNpcPlay = true;
                    }
                    break;
                case EpisodeType.REBORN_DOCTOR:
                    isNpcPlay = true;
                    break;
            }
            return isNpcPlay;
        }

        private void OnNpcCameraFeatureEnd(SceneEvent evt)
        {
            var e = evt as SceneEvt_NpcCameraFeatureEnd_PlayEpisode;
            m_curEpisode.StartPlay();
        }

        public void AddDefaultEquip(string resName, GameObject go)
        {
            // Nothing happens when resName has no model or its equips list is empty.
            DictEpisodeModelEquip.Model model = DictDataManager.Instance.dictEpisodeModelEquip.GetModel(resName);
            if (model == null || model.equips.Count <= 0)
            {
                return;
            }
            // All equips are queued on one cloned changer, each resolved through dictPartUnit. The
            // changer is started once, after the loop.
            EquipChanger equipChanger = EquipChangeMgr.Clone();
            foreach (var equip in model.equips)
            {
                DictPartUnit.Model equipModel = DictDataManager.Instance.dictPartUnit.GetModel(equip);
                equipChanger.BatchChangeEquip(go, equipModel.partUnitId, equipModel.resId, (EEquipType)equipModel.equipType, 1f, true);
            }
            equipChanger.StartBatchChange(false);
        }

       

    }
}
