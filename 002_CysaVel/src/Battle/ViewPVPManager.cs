/*
 * Drives the battle view for arena PVP fights through ViewBattleTypeInterface. The camera is
 * always the common scene camera, both sides are spawned from room data, and the result is either
 * recorded locally for a replay or reported to ArenaManager. After the scene loads,
 * OnSceneLoadFinished opens the arena battle page and starts a coroutine on SceneManager. That
 * coroutine switches the view to Running after three seconds and shows the one-key leave button
 * five seconds later; BattleFinish hides the button again. Shared state sits in the SceneManager,
 * SceneCameraMgr, ArenaManager and UIPageManager singletons, and the class holds no instance
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using Battle;
using Battle.Engine;
using UnityEngine;

namespace Battle
{
    public class ViewPVPManager : ViewBattleTypeInterface
    {
        /// <summary>
        /// Five seconds, the same length as the second wait in StopThreeTime.
        /// </summary>
        public const float DELY_OPEN_JUMP_TIME = 5f;

        /// <summary>
        /// Always the scene camera, matching OnSceneLoadFinished switching the camera type to
        /// Camera_Common.
        /// </summary>
        public Camera GetCurCamera()
        {
            return CysaVel.SceneCameraMgr.Instance.sceneCamera.camera;
        }
        public float GetCurCameraRotationY()
        {
            float angle = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return angle;
        }
        public void BattleResultCamera()
        {
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.isWin && CysaVel.SceneCameraMgr.Instance.sceneCamera != null)
            {
                CysaVel.SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0f, 0f, -4f);
            }
        }
        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
            // pvp的时候不走相机自动表现
        }
        /// <summary>
        /// Toggles the scene camera's battle camera, not the plugin track camera used by the guide
        /// battle.
        /// </summary>
        public void SwitchUltraSkillCamera(bool active)
        {
            CysaVel.SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }
        public bool IsUltraSkill()
        {
            return false;
        }
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
        }
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            headInfoBar.SetFengCeLab(false, string.Empty, 0, string.Empty, string.Empty);
        }
        public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
        }
        public void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            headInfoBar.SetTeamStateText(string.Empty);
        }
        public void SetGuildLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            headInfoBar.SetGuildLab(string.Empty);
        }
        public void SetZuduiQizi(HeadInfo3D headInfoBar, ViewActor actor)
        {
            headInfoBar.SetZuduiQizi(false,false);
        }
        /// <summary>
        /// Same colour rule as the guide battle: local attacker green, other attackers blue,
        /// everyone else red.
        /// </summary>
        public BloodColor GetBloodColor(ViewActor actor)
        {
            BloodColor boldColor = BloodColor.RED;
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    boldColor = BloodColor.GREEN;
                }
                else
                {
                    boldColor = BloodColor.BLUE;
                }
            }

            return boldColor;
        }

        public void ShowResultPage()
        {
            CysaVel.UI.UIResultPage pUIResultPage = UIPageManager.Instance.OpenPage("BattleResult/UIResultPage", "type=2", true) as CysaVel.UI.UIResultPage;
        }

        public void LoadResource()
        {
            LoadResourceArea();
        }
        private void LoadResourceArea()
        {
            ViewActor viewActor;
            // Main hero first, then the other attackers, so the main hero's view exists before the
            // rest.
            foreach (Engine.EngineHero attacker in SceneManager.Instance.m_roomData.attacker)
            {
                if (attacker.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    viewActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(attacker, SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(attacker.guid));
                }
            }
            foreach (Engine.EngineHero attacker in SceneManager.Instance.m_roomData.attacker)
            {
                if (attacker.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                    continue;

                viewActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(attacker, SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(attacker.guid));
            }
            foreach (Engine.EngineHero eh in SceneManager.Instance.m_roomData.defender)
            {
                // Each defender's flag comes from the current defender guid list, mirroring how
                // attackers use the current attacker list.
                viewActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh, SceneManager.Instance.m_battleEngine.roomData.currentDefencer.arrayGuids.Contains(eh.guid));
            }
        }
        public void Release()
        {
        }
        public void DeadState(ViewActor m_viewActor)
        {
            // PVP uses no ragdoll; every death plays "die" once.
            m_viewActor.actorModel.Play("die", WrapMode.Once, true);
        }
        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }
        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {
            Battle_LogicToSence_PVEBattleOver evtResult = aEvt;
            // The leave button is hidden first, with isChange true.
            ShowAreanOneKeyLeaveBattle(false, true);
            // For a recorded replay, the win is written to the arena battle info and the finish
            // flags are set here. For a live fight, the result goes to RequestEndArenaBattle with
            // both callbacks null, and SetServerResult is not called on that path.
            if (ArenaManager.Instance.CurArenaInfo.BattleInfo.IsRecordPlay)
            {
                ArenaManager.Instance.CurArenaInfo.BattleInfo.IsWin = evtResult.attackWin;
                SetServerResult();
            }
            else
            {
                ArenaManager.Instance.RequestEndArenaBattle(evtResult.attackWin,null,null);
            }
        }
        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            // PVP never points to a next order: the circle target is just the given position.
            isNextOrder = false;
            targetVec = pos;
        }
        public bool IsShowSginLigftCircle()
        {
            return true;
        }
        public void OnSceneLoadFinished()
        {
            OnDestoryUIOpenTargetPage();

            // Started on SceneManager, so the coroutine's lifetime follows that object rather than
            // this one.
            SceneManager.Instance.StartCoroutine(StopThreeTime());

            // The camera type is forced to Camera_Common before the follow target and start
            // rotation and position are set, so those calls act on the scene camera;
            // SceneResourceLoadDoneEvent is sent last.
            CysaVel.SceneCameraMgr.Instance.ChangeCameraType(CysaVel.SceneCameraMgr.CameraType.Camera_Common);
            SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            CysaVel.SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
        }
      
        private void OnDestoryUIOpenTargetPage()
        {
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            UIManager.Instance.DestoryUI();
            CysaVel.UI.UIArenaBattlePgae pUIArenaBattlePgae = UIPageManager.Instance.OpenPage("BattleUI/UIArenaBattlePgae", "", true) as CysaVel.UI.UIArenaBattlePgae;
        }
        public void OnSCEnterScene(object data)
        {
        }
        /// <summary>
        /// Timeline after scene load: at 3 s the view FSM switches to Running, all pages but the
        /// bottom one close, and the arena page is reopened with its refresh timer started. At 8 s
        /// in total the leave button is shown.
        /// </summary>
        IEnumerator StopThreeTime()
        {
            yield return new WaitForSeconds(3f);
            SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            UIPageManager.Instance.ClosePagesRetainBottom();
            CysaVel.UI.UIArenaBattlePgae uiFubenResultPage = UIPageManager.Instance.OpenPage("BattleUI/UIArenaBattlePgae", "", true) as CysaVel.UI.UIArenaBattlePgae;

            if (uiFubenResultPage != null)
            {
                uiFubenResultPage.StarRefreshTime(true);
            }
            yield return new WaitForSeconds(5f);
            ShowAreanOneKeyLeaveBattle(true);
        }
        void ShowAreanOneKeyLeaveBattle(bool isShow, bool isChange = false)
        {
            // Does nothing when the arena page is not open; isChange defaults to false.
            UIArenaBattlePgae uiArenaBattlePgae = UIPageManager.Instance.GetPage("BattleUI/UIArenaBattlePgae") as CysaVel.UI.UIArenaBattlePgae;
            if (uiArenaBattlePgae != null)
            {
                uiArenaBattlePgae.ShowLeaveBt(isShow, isChange);
            }
        }

        public void OnActorRun(ViewActor m_viewActor)
        {
        }
        public void OnDead(ViewActor ctrl)
        {
            
        }
        public void CheckMainHeroDead()
        {

        }
        public string GetResultAni(ViewActor m_viewActor)
        {
            string resultAniName = string.Empty;
            // Player results depend on side: with isWin true an attacker plays "victory" and a
            // defender "fail", and with isWin false it is the other way round. Monsters play
            // "victory" only when isWin is false; other object types get an empty string.
            if (m_viewActor.instHeroData.objType == ObjType.PLAYER)
            {
                if (m_viewActor.IsAttacker)
                {
                    if (!m_viewActor.manager.isWin)
                    {
                        resultAniName = "fail";
                    }
                    else
                    {
                        resultAniName = "victory";
                    }
                }
                else
                {
                    if (!m_viewActor.manager.isWin)
                    {
                        resultAniName = "victory";
                    }
                    else
                    {
                        resultAniName = "fail";
                    }
                }
            }
            else if (m_viewActor.instHeroData.objType == ObjType.MONSTER)
            {
                if (!m_viewActor.manager.isWin)
                {
                    resultAniName = "victory";
                }
                else
                {
                    resultAniName = "fail";
                }
            }
            return resultAniName;
        }
        public void SetServerResult()
        {
            // Sets IsAllActionOver as well as IsResultByServer, which the guide battle's version
            // does not.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
        }
        //isUpdateObstacleShowByDistance  判断是否根据与主角的距离显示障碍物
        public bool IsUpdateObstacleShowByDistance()
        {
            // Returns false, where the guide battle returns true.
            return false;
        }
        //isShowWordsTips  是否显示打击飞字
        public bool IsShowWordsTips(CysaVel.WordsTips evt)
        {
            bool IsHurt = true;
            return IsHurt;
        }
        //获取场景摄像机配置数据
        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            //场景摄像机类型：初始化类型(0), 战斗类型(1), 隐藏类型(2), 竞技场类型(3)
            DictInitialSceneCamer.Model model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, 3);
            // Keyed by the room's sceneID with camera type 3, where the guide battle uses copyId
            // with type 1.
            return model;
        }
    }
}
