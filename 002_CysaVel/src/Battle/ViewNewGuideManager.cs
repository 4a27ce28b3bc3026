/*
 * Drives the battle view for the newbie guide battle through ViewBattleTypeInterface. It picks the
 * active camera, spawns hero and obstacle views from SceneManager's room data, plays death
 * effects, and hands the end of battle back to the login flow. LoadResource creates the views, and
 * OnSceneLoadFinished rebuilds the UI and points the camera at the player. BattleFinish marks
 * enemies dead and sets the server-result flag, and ShowResultPage ends the pre-battle login
 * state. Shared state lives in the SceneManager and SceneCameraMgr singletons; the only instance
 * state read by the code is the actor last passed to DeadState.
 */
using System;
using CysaVel.UI;
using Battle;
using Battle.Engine;
using LitJson;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Several members return a constant, so the answer never depends on the actor or event passed
    /// in: IsUltraSkill, IsDeadHide, IsUpdateObstacleShowByDistance and IsShowWordsTips return
    /// true, and IsShowSginLigftCircle returns false.
    /// </summary>
    public class ViewNewGuideManager : ViewBattleTypeInterface
    {
        /// <summary>
        /// Set by DeadState before SendDeadReturnAngerEvt reads it, and set back to null by
        /// Release.
        /// </summary>
        private ViewActor deadViewActor;
        private int m_resultTimeId = -1;

        /// <summary>
        /// Returns the plugin camera for Camera_Plugin and the scene camera otherwise, including
        /// for any camera type other than the two checked.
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
        /// Uses the same selection as GetCurCamera, so the Y rotation always comes from the camera
        /// GetCurCamera would return.
        /// </summary>
        public float GetCurCameraRotationY()
        {
            float angle = 0f;
            if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Common)
            {
                angle = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }
            else if (CysaVel.SceneCameraMgr.Instance.cameraType == CysaVel.SceneCameraMgr.CameraType.Camera_Plugin)
            {
                angle = CysaVel.SceneCameraMgr.Instance.pluginCamera.GetRotationY();
            }
            else
            {
                angle = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }
            return angle;
        }

        /// <summary>
        /// Only when there is a camera target, the battle was won and the scene camera exists is
        /// the target camera pulled to local offset (0, 0, -4); otherwise the camera is left as it
        /// is.
        /// </summary>
        public void BattleResultCamera()
        {
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.isWin && CysaVel.SceneCameraMgr.Instance.sceneCamera != null)
            {
                CysaVel.SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0f, 0f, -4f);
            }
        }

        /// <summary>
        /// Hands straight to CamTrackAnimManager, so skill camera tracks do play in this battle
        /// type, unlike PVP.
        /// </summary>
        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
            CysaVel.CamTrackAnimManager.Instance.PlaySkillCamera(skillId, TargetActor);
        }

        /// <summary>
        /// Toggles the plugin camera's battle track, whereas the PVP view toggles the scene camera.
        /// </summary>
        public void SwitchUltraSkillCamera(bool active)
        {
            CysaVel.SceneCameraMgr.Instance.pluginCamera.SetTrackBattleCameraActive(active);
        }

        public bool IsUltraSkill()
        {
            return true;
        }

        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
        }

        /// <summary>
        /// The FengCe label, team state text, guild text and team flags are all hidden or emptied
        /// for this battle type; name and title labels are left untouched.
        /// </summary>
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
        /// Local attacker is green, any other attacker blue, and every non-attacker keeps the
        /// default red.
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
            if (Debug.logger.logEnabled)
            {
                CysaVel.LogFact.Inst().LogWarning("新手引导打完了,是不是该展示面板，还是直接回登陆界面啊");
            }

            // The cast yields null when the login flow is in any other state, and then nothing is
            // ended; only a LoginState_PreBattle is told the pre-battle is over.
            CysaVel.LoginState_PreBattle state = CysaVel.LoginManager.Instance.CurState as CysaVel.LoginState_PreBattle;
            if (state != null)
                state.OnEndPreBattle();
        }

        /// <summary>
        /// Actors are created first, then one effect object per obstacle in the room data.
        /// </summary>
        public void LoadResource()
        {
            LoadResouceFuben();

            foreach (Engine.EngineObstacle obstacle in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(obstacle);
            }
        }
        
        private void LoadResouceFuben()
        {
            ViewActor viewActor;
            // Two passes over the attackers: the first adds only the main hero so it exists before
            // any other attacker, the second adds the rest by skipping its guid.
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
                // The defender flag comes from the model's heroLogicType, true only when it equals
                // 4, rather than from a guid list as for attackers.
                bool isUnity = false;
                if (eh.modelData.heroLogicType == 4)
                {
                    isUnity = true;
                }
                viewActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh, isUnity);
            }
        }

        public void Release()
        {
            deadViewActor = null;

            // Each obstacle runs its own Destroy before its GameObject is destroyed; the
            // dictionary is cleared after the loop because changing it inside the foreach would
            // break the enumeration.
            foreach (Obstacle obstacle in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                obstacle.Destroy();
                GameObject.Destroy(obstacle.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            // Must be set first because SendDeadReturnAngerEvt reads deadViewActor instead of
            // taking a parameter.
            deadViewActor = m_viewActor;
            DeadPhysics(m_viewActor);
            SendDeadReturnAngerEvt();
        }

        private void DeadPhysics(ViewActor m_viewActor)
        {
            // Monsters and bosses are launched as ragdolls; every other actor just plays "die"
            // once.
            if (m_viewActor.isMonster || m_viewActor.isBoss)
            {
                bool isDied = false;

                // Launch values start from the DisplayFps strings; float.Parse throws if any of
                // them is not a number.
                float force = float.Parse(DisplayFps.force);
                float radius = float.Parse(DisplayFps.radius);
                float liftForce = float.Parse(DisplayFps.liftForce);
               
                DictHeroSkillRelease.Model releaseData = null;
                if (m_viewActor.battleOnCastData != null)
                    releaseData = DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_viewActor.battleOnCastData.releaseId);

                // Table values replace force and lift only when the release record exists and the
                // configured force is zero or negative; radius always comes from DisplayFps.
                if (releaseData != null && force <= 0)
                {
                    force = (float)releaseData.forcePhyDie;
                    liftForce = (float)releaseData.liftForce;
                }


                // 设置一下击飞前播放动画的时间
                AnimationState animState = m_viewActor.actorModel.GetAnimState("ftd_1_1");
                if (null != animState)
                {
                    // 设置播放的初始位置
                    animState.time = animState.length * GetSampleAnimRatio(force);
                    // Playing and then sampling applies the knock-up pose at the preset time at
                    // once, so the ragdoll starts from that frame.
                    m_viewActor.actorModel.Play("ftd_1_1", WrapMode.Once, false);
                    m_viewActor.actorModel.Sample();
                }

                // With no last attacker, the launch origin is the world origin.
                Vector3 sourcePostion = Vector3.zero;
                if (m_viewActor.instHeroData.LastAttacker != null)
                {
                    sourcePostion = m_viewActor.instHeroData.LastAttacker.LocalPosition;
                }

                isDied = m_viewActor.actorPhysics.FlyRagdoll(force, sourcePostion, radius, liftForce);
                // When FlyRagdoll returns false, the normal "die" animation plays instead.
                if (!isDied)
                {
                    m_viewActor.actorModel.Play("die", WrapMode.Once, true);
                }
            }
            else
            {
                m_viewActor.actorModel.Play("die", WrapMode.Once, true);
            }
        }

        /// <summary>
        /// Maps force to a start fraction of the knock-up clip: 50 or less gives 0.5 and 150 or
        /// more gives 1. Between them it is linear, e.g. force 100 gives (100 - 50) / (150 - 50) =
        /// 0.5 and force 125 gives 0.75.
        /// </summary>
        private float GetSampleAnimRatio(float force)
        {
            float ratio = 0f;
            float fmin = 50;
            float fmax = 150;

            if (force <= fmin)
            {
                ratio = 0.5f;
            }
            else if (force >= fmax)
            {
                ratio = 1f;
            }
            else
            {
                ratio = (force - fmin) / (fmax - fmin);
                if (ratio > 1.0f)
                {
                    ratio = 1.0f;
                }
            }
            return ratio;
        }

        private void SendDeadReturnAngerEvt()
        {
            if (deadViewActor.instHeroData.heroAttribtueManager.deadReturnAnger > 0)
            {
            }
        }
        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }
        public void BattleFinish(CysaVel.Battle_LogicToSence_PVEBattleOver aEvt)
        {
            if (Debug.logger.logEnabled)
            {
                CysaVel.LogFact.Inst().LogWarning("新手引导打完了,干嘛呢");
            }

            // Enemies are forced dead before the server-result flag is set.
            CheckEnemyDeadState(aEvt.attackWin);
            SetServerResult();
        }

        private void CheckEnemyDeadState(bool isWin)
        {
            // Each enemy not yet dead whose copy enemy data has friend_type 0 is switched to dead;
            // on a loss nothing changes.
            if (isWin)  // 清场了
            {
                foreach (ViewActor actor in SceneManager.Instance.m_battleView.Enemys.Values)
                {
                    if (!actor.IsDead && actor.instHeroData.copyEnemyData.friend_type == 0)
                    {
                        actor.OnSwitchDead();
                    }
                }
            }
        }
        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            // With no enemy being attacked, the target is the engine's next order position and
            // isNextOrder is true; otherwise it is the attacked enemy's transform position.
            if (SceneManager.Instance.m_battleView.attackEnemyActor == null)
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
            return false;
        }
        public void OnSceneLoadFinished()
        {
            // Both finish-manager flags are set before the UI is rebuilt.
            SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            OnDestoryUIOpenTargetPage();

           
            // The player becomes camera target and follow target, and camera rotation, position
            // and state are reset. SceneResourceLoadDoneEvent is sent last so its listeners see
            // the camera already set up.
            SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            CysaVel.SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
            CysaVel.SceneEventManager.SendEvent(new CysaVel.SceneResourceLoadDoneEvent());
        }
       
        private void OnDestoryUIOpenTargetPage()
        {
            // Word-tip children and existing UI are removed before the guide page opens, so the
            // page is opened on an emptied UI.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            UIManager.Instance.DestoryUI();
            CysaVel.UI.UICgDecsPage pUINewbieFightPage = UIPageManager.Instance.OpenPage("Loading/UICgDecsPage", "", true) as CysaVel.UI.UICgDecsPage;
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
            // Players play "victory" when the manager reports a win and "fail" otherwise; monsters
            // get the reverse, and any other object type gets an empty name.
            if (m_viewActor.instHeroData.objType == ObjType.PLAYER)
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
            // Only IsResultByServer is set here; the PVP view also sets IsAllActionOver.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
        }
        public void OnSCEnterScene(object data)
        {
        }
        //isUpdateObstacleShowByDistance  判断是否根据与主角的距离显示障碍物
        public bool IsUpdateObstacleShowByDistance()
        {
            return true;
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
            DictInitialSceneCamer.Model model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.copyId, 1);
            // Keyed by the room's copyId with camera type 1, where the PVP view uses sceneID with
            // type 3.
            return model;
        }
    }
}
