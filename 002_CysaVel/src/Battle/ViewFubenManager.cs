/*
 * Drives the battle view for one battle type, where DictBattleTypeEnum.Biography switches a few
 * results. It picks the active camera, fills head bars and health-bar colours, loads heroes and
 * obstacle effects, and handles actor death with a ragdoll on monsters and bosses. It also routes
 * the end-of-battle result to the biography or fuben manager and delays the server result on a
 * win. The caller is expected to call LoadResource before OnSceneLoadFinished, because the latter
 * reads PlayerObjCtrl and the Players built by AddRemoteCharactor. Most state lives on
 * SceneManager.Instance; the only field here is the id of the pending result timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle.Engine;

namespace Battle
{
    public class ViewFubenManager : ViewBattleTypeInterface
    {
        /// <summary>
        /// Id of the delayed-result timer from SetServerResult; -1 means no timer is pending, and
        /// ResultTimeOverCall sets it back to -1 after removing the timer.
        /// </summary>
        private int m_resultTimeId = -1;

        public ViewFubenManager() { }

        /// <summary>
        /// Returns the plugin camera only in Camera_Plugin mode; Camera_Common and any other camera
        /// type fall back to the scene camera.
        /// </summary>
        public UnityEngine.Camera GetCurCamera()
        {
            if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Common)
            {
                return CysaVel.SceneCameraMgr.Instance.sceneCamera.camera;
            }
            else if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Plugin)
            {
                return CysaVel.SceneCameraMgr.Instance.pluginCamera.camera;
            }

            return CysaVel.SceneCameraMgr.Instance.sceneCamera.camera;
        }

        /// <summary>
        /// Uses the same camera choice as GetCurCamera, so the Y rotation always belongs to the
        /// camera that method returns.
        /// </summary>
        public float GetCurCameraRotationY()
        {
            float rY = 0;

            if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Common)
            {
                rY = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }
            else if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Plugin)
            {
                rY = CysaVel.SceneCameraMgr.Instance.pluginCamera.GetRotationY();
            }
            else
            {
                rY = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }

            return rY;
        }

        /// <summary>
        /// Acts only when there is a camera target, the battle was won and the scene camera exists;
        /// it then pulls the target camera to 4 units behind its parent on local Z.
        /// </summary>
        public void BattleResultCamera()
        {
            if ((null != SceneManager.Instance.m_battleView.cameraTargetActor)
                && SceneManager.Instance.m_battleView.isWin
                && null != CysaVel.SceneCameraMgr.Instance.sceneCamera)
            {
                CysaVel.SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0f, 0f, -4f);
            }
        }

        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
            CysaVel.CamTrackAnimManager.Instance.PlaySkillCamera(skillId, TargetActor);
        }

        /// <summary>
        /// Any camera type other than Camera_Common or Camera_Plugin matches no case, so nothing is
        /// toggled.
        /// </summary>
        public void SwitchUltraSkillCamera(bool active)
        {
            switch (CysaVel.SceneCameraMgr.Instance.cameraType)
            {
                case CysaVel.SceneCameraMgr.CameraType.Camera_Common:
                    CysaVel.SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
                    break;
                case CysaVel.SceneCameraMgr.CameraType.Camera_Plugin:
                    CysaVel.SceneCameraMgr.Instance.pluginCamera.SetTrackBattleCameraActive(active);
                    break;
            }

        }

        public bool IsUltraSkill()
        {
            return true;
        }

        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
        }

        /// <summary>
        /// Clears the FengCe label by passing false and empty values, so it stays hidden in this
        /// battle type.
        /// </summary>
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            headInfoBar.SetFengCeLab(false, string.Empty, 0, string.Empty, string.Empty, false);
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
            headInfoBar.SetZuduiQizi(false, false);
        }

        /// <summary>
        /// Starts at RED and only overrides it. The local attacking player gets GREEN, and any
        /// other attacker gets BLUE. A non-attacker gets BLUE when it is a friend army or an NPC
        /// army, and every other defender stays RED.
        /// </summary>
        public BloodColor GetBloodColor(ViewActor actor)
        {
            BloodColor stateBarType = BloodColor.RED;

            // 血条颜色
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    stateBarType = BloodColor.GREEN;
                }
                else
                {
                    stateBarType = BloodColor.BLUE;
                }
            }
            else if (actor.isFriendArmy || actor.isNpcArmy)
            { // 防守方（友方NPC和玩家好友）
                stateBarType = BloodColor.BLUE;
            }

            return stateBarType;
        }

        /// <summary>
        /// 显示战斗结果面板
        /// </summary>
        public void ShowResultPage()
        {
            // The result page reads its layout from the "type=" query: 1 for ordinary fuben
            // battles, 4 for Biography.
            int battleType = 1;
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                battleType = 4;
            }
            CysaVel.UI.UIResultPage resultPage = CysaVel.UI.UIPageManager.Instance.OpenPage("BattleResult/UIResultPage", "type=" + battleType, true) as CysaVel.UI.UIResultPage;
        }

        public void LoadResource()
        {
            // Heroes are added before the obstacle effects are loaded, one effect per obstacle in
            // the room data.
            LoadResouceFuben();
            // 加载全局特效
            foreach (EngineObstacle tmpObstacle in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(tmpObstacle);
            }
        }

        private void LoadResouceFuben()
        {
            ViewActor tmpView;
            // The first pass adds only the main hero, so it is created before any teammate. The
            // flag is whether its guid is in the current attacker's guid list.
            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (tmpHero.guid != SceneManager.Instance.m_battleView.MainHeroGUID)
                    continue;

                tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero,
                    SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(tmpHero.guid));
            }

            // The second pass adds every other attacker with the same current-attacker flag, so
            // each attacker is added exactly once across the two loops.
            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (tmpHero.guid != SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero,
                        SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(tmpHero.guid));
                }
            }

            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.defender)
            {
                bool isNpcArmy = false;
                // A defender is flagged as NPC army only when its heroLogicType equals 4; every
                // other defender gets false.
                if (tmpHero.modelData.heroLogicType == 4)
                {
                    isNpcArmy = true;
                }

                tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero, isNpcArmy);
            }
        }

        /// <summary>
        /// Each obstacle gets its own Destroy call before its GameObject is destroyed. The
        /// dictionary is cleared only after the loop, because changing it during foreach would
        /// throw.
        /// </summary>
        public void Release()
        {
            foreach (Obstacle myObs in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                myObs.Destroy();
                GameObject.Destroy(myObs.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }


        /// <summary>
        /// An invincible death only plays the "die" animation once. It skips the ragdoll, the drop
        /// event and the anger handling, and IsDeadHide keeps that actor visible.
        /// </summary>
        public void DeadState(ViewActor viewActor)
        {
            if (viewActor.IsInvicibleDead)
            {
                viewActor.actorModel.Play("die", UnityEngine.WrapMode.Once, true, 0);
            }
            else
            {
                DeadPhysics(viewActor);
                SendDeadDropEvt(viewActor);
                SendDeadReturnAngerEvt(viewActor);
            }
        }

        /// <summary>
        /// Only monsters and bosses get a ragdoll; everyone else plays "die". Force, radius and
        /// lift are parsed from DisplayFps strings, and a non-numeric string makes float.Parse
        /// throw before any animation plays.
        /// </summary>
        private void DeadPhysics(ViewActor m_viewActor)
        {
            if (m_viewActor.isMonster || m_viewActor.isBoss)
            {
                bool isPlaySuccess = false;
                float force = float.Parse(DisplayFps.force);
                float radius = float.Parse(DisplayFps.radius);
                float liftForce = float.Parse(DisplayFps.liftForce);

                DictHeroSkillRelease.Model skillRelease = null;
                if (null != m_viewActor.battleOnCastData)
                {
                    skillRelease = DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_viewActor.battleOnCastData.releaseId);
                }

                // The skill's forcePhyDie and liftForce replace the parsed values only when the
                // parsed force is zero or below and the killing cast has a release model. Radius
                // always comes from DisplayFps.
                if (null != skillRelease && force <= 0)
                {
                    force = (float)skillRelease.forcePhyDie;
                    liftForce = (float)skillRelease.liftForce;
                }

                UnityEngine.AnimationState animState = m_viewActor.actorModel.GetAnimState("ftd_1_1");
                if (null != animState)
                {
                    // Poses the body at a point of "ftd_1_1" set by force before the ragdoll
                    // starts. Sample applies that pose at once. At force 150, GetSampleAnimRatio
                    // returns 1, so the clip is set to its end.
                    animState.time = animState.length * GetSampleAnimRatio(force);
                    m_viewActor.actorModel.Play("ftd_1_1", UnityEngine.WrapMode.Once, false, 0);
                    m_viewActor.actorModel.Sample();
                }
                UnityEngine.Vector3 direct = UnityEngine.Vector3.zero;
                // The ragdoll direction is the last attacker's local position, or the zero vector
                // when no attacker is recorded.
                if (null != m_viewActor.instHeroData.LastAttacker)
                {
                    direct = m_viewActor.instHeroData.LastAttacker.LocalPosition;
                }

                isPlaySuccess = m_viewActor.actorPhysics.FlyRagdoll(force, direct, radius, liftForce);
                // If FlyRagdoll reports failure, the normal "die" animation runs instead, so the
                // actor never skips its death visual.
                if (!isPlaySuccess)
                {
                    m_viewActor.actorModel.Play("die", UnityEngine.WrapMode.Once, true, 0);
                }
            }
            else
            {
                m_viewActor.actorModel.Play("die", UnityEngine.WrapMode.Once, true, 0);
            }
        }


        /// <summary>
        /// Maps a force to a fraction of the clip length. Forces up to 50 give 0.5, and forces of
        /// 150 or more give 1.0. Between them the ratio is linear: force 100 gives
        /// (100-50)/(150-50) = 0.5, and force 120 gives 0.7.
        /// </summary>
        float GetSampleAnimRatio(float force)
        {
            float ratio = 0.0f;
            float maxForce = 50.0f;
            float minForce = 150.0f;
            if (force <= maxForce)
            {
                ratio = 0.5f;
            }
            else if (force >= minForce)
            {
                ratio = 1.0f;
            }
            else
            {
                ratio = (force - maxForce) / (minForce - maxForce);
                if (ratio > 1.0f)
                {
                    ratio = 1.0f;
                }
            }

            return ratio;
        }

        /// <summary>
        /// Sends a Battle_DropItem scene event keyed by the dead actor's guid, so drop handling
        /// happens elsewhere.
        /// </summary>
        private void SendDeadDropEvt(ViewActor deadViewActor)
        {
            CysaVel.Battle_DropItem battleOrder = new CysaVel.Battle_DropItem();
            battleOrder.actorId = deadViewActor.instHeroData.guid;
            CysaVel.SceneEventManager.SendEvent(battleOrder);
        }

        private void SendDeadReturnAngerEvt(ViewActor deadViewActor)
        {
            if (deadViewActor.instHeroData.heroAttribtueManager.deadReturnAnger > 0)
            {
            }
        }

        /// <summary>
        /// Returns true for every death except an invincible one, so those bodies stay on screen.
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            if (viewActor.IsInvicibleDead)
            {
                return false;
            }

            return true;
        }

        //interface impliment
        public void BattleFinish(CysaVel.Battle_LogicToSence_PVEBattleOver aEvt)
        {
            // Unused assets are released and collected before the result is handed on.
            AssetLoad.ResourceManager.Instance.UnloadUnusedAndGC(true);
            // Star conditions go to BiographyManager for Biography battles and to FubenManager for
            // all other battle types.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                CysaVel.BiographyManager.Instance.OnSenceEvent_PVEBattleCondiStar(aEvt);
            }
            else
            {
                CysaVel.FubenManager.Instance.OnSenceEvent_PVEBattleCondiStar(aEvt);
            }
            
            CheckEnemyDeadState(aEvt.attackWin);
        }

        /// <summary>
        /// Runs only when the attacker won. It forces every enemy still alive into the dead state
        /// when it has copy enemy data with friend_type 0. Enemies without that data, or with
        /// another friend type, are left as they are.
        /// </summary>
        private void CheckEnemyDeadState(bool isWin)
        {
            if (isWin)
            {
                foreach (ViewActor tmpViewActor in SceneManager.Instance.m_battleView.Enemys.Values)
                {
                    if (!tmpViewActor.IsDead && null != tmpViewActor.instHeroData.copyEnemyData
                        && tmpViewActor.instHeroData.copyEnemyData.friend_type == 0 /*不是队友*/)
                    {
                        tmpViewActor.OnSwitchDead();
                    }
                }
            }
        }

        /// <summary>
        /// The pos argument is not read here. With no enemy under attack, the circle points at the
        /// engine's next order position and isNextOrder is true; otherwise it points at that
        /// enemy's world position.
        /// </summary>
        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            if (null == SceneManager.Instance.m_battleView.attackEnemyActor)
            {
                isNextOrder = true;
                targetVec = SceneManager.Instance.m_battleEngine.GetNextOrderPosition();
            }
            else
            {
                isNextOrder = false;
                targetVec = SceneManager.Instance.m_battleView.attackEnemyActor.transform.position;
            }
        }

        public bool IsShowSginLigftCircle()
        {
            return true;
        }

        /// <summary>
        /// The camera target and follow target must point at the player before the start rotation,
        /// start position and PVE camera state are applied. The load-done event goes out last,
        /// after players are hidden and the battle UI is open.
        /// </summary>
        public void OnSceneLoadFinished()
        {
            SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            CysaVel.SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattlePVE);

            HideViewActor();

            OnDestoryUIOpenTargetPage();

            CysaVel.SceneEventManager.SendEvent(new CysaVel.SceneResourceLoadDoneEvent());
        }

        private void HideViewActor()
        {
            // Hides only players that are currently shown; actors already hidden are left as they
            // are.
            foreach (ViewActor actor in SceneManager.Instance.m_battleView.Players.Values)
            {
                if (actor.IsShow)
                {
                    actor.Hide();
                }
            }
        }

        /// <summary>
        /// Clears the world-tip anchor's children and the existing UI, opens the battle page and
        /// the drop item page, and turns off the network tip display.
        /// </summary>
        private void OnDestoryUIOpenTargetPage()
        {
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            CysaVel.UI.UIManager.Instance.DestoryUI();
            CysaVel.UI.UIPageManager.Instance.OpenPage("UIBattlePage", string.Empty, true);
            CysaVel.UI.BoxManager.intance.GetDropItemPage();
            CysaVel.MainSocketController.isShowNetTip = false;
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

        /// <summary>
        /// Players play "victory" on a win and "fail" on a loss; monsters get the reverse. Any
        /// other object type gets an empty string.
        /// </summary>
        public string GetResultAni(ViewActor m_viewActor)
        {
            string anim = string.Empty;

            if (m_viewActor.instHeroData.objType == ObjType.PLAYER)
            {
                anim = !m_viewActor.manager.isWin ? "fail" : "victory";
            }
            else if (m_viewActor.instHeroData.objType == ObjType.MONSTER)
            {
                anim = !m_viewActor.manager.isWin ? "victory" : "fail";
            }

            return anim;
        }

        public void SetServerResult()
        {
            if (SceneManager.Instance.m_battleView.isWin)
            {
                // The configured delay is multiplied by 1000 for the timer, so a config value of 3
                // waits 3000 before ResultTimeOverCall runs.
                int cdStamp = CysaVel.ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.FubenDelayResultTime) * 1000;
                m_resultTimeId = CysaVel.TimerFactory.GetInstance().CreateAndStart(cdStamp, ResultTimeOverCall, false, true, true);
            }
            else
            {
                // On a loss both finish flags are set at once, with no delay.
                SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
                SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
            }
        }

        private void ResultTimeOverCall(string arg = "")
        {
            // Removes the timer and resets the id before setting IsResultByServer, then releases
            // battle effects only if the effect manager exists.
            CysaVel.TimerFactory.GetInstance().Remove(m_resultTimeId);
            m_resultTimeId = -1;
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            if (SceneManager.Instance.m_battleView.m_BattleEffectManager != null)
            {
                SceneManager.Instance.m_battleView.m_BattleEffectManager.Release();
            }
        }

        /// <summary>
        /// 接收到场景切入消息
        /// </summary>
        /// <param name="data"></param>
        public void OnSCEnterScene(object data)
        {
            
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return true;
        }


        public bool IsShowWordsTips(CysaVel.WordsTips evt)
        {
            bool show = true;
            return show;
        }


        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // Looks up the initial camera by the room's copyId with battle type 1.
            DictInitialSceneCamer.Model model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.copyId, 1);
            return model;
        }
    }
} 
