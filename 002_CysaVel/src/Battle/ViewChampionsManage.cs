/*
 * Implements the battle-view hooks for replaying a cross-server champions battle. Every actor is
 * added with the same true flag. The camera is placed at the playback's recorded position and
 * angle, in the fixed BattlePVEFixed state with no follow target. Playback starts three seconds
 * after the scene loads, once the playback page has been told to count down and show its skip
 * button. Win and loss animations come from comparing each actor's player ID with the recorded
 * winner, and most head-bar and result hooks are left empty or blanked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using Battle.Engine;

namespace Battle
{
    /// <summary>
    /// 跨服强者排行榜需要实现的接口实现类
    /// </summary>
    public class ViewChampionsManage : ViewBattleTypeInterface
    {
        #region 相机部分
        /// <summary>
        /// 获得当前场景相机
        /// </summary>
        public Camera GetCurCamera()
        {
            //摄像机
            if (SceneCameraMgr.Instance.cameraType == SceneCameraMgr.CameraType.Camera_Common)
            {
                // Both branches return the scene camera, so the camera type never changes the
                // result.
                return SceneCameraMgr.Instance.sceneCamera.camera;
            }

            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        /// <summary>
        /// 获得当前场景相机旋转Y值
        /// </summary>
        public float GetCurCameraRotationY()
        {
            float rotattionY = 0;

            // Always read from the scene camera, whatever the camera type.
            rotattionY = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return rotattionY;
        }

        public void BattleResultCamera()
        {
            if (SceneCameraMgr.Instance.sceneCamera != null)
            {
                // Moves the camera target to local z = -2 whenever the scene camera exists, with
                // no check of the win flag or a follow target.
                SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -2);
            }
        }

        /// <summary>
        /// No skill camera tracks are played during playback.
        /// </summary>
        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {

        }

        public void SwitchUltraSkillCamera(bool active)
        {
            SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        public bool IsUltraSkill()
        {
            //返回false表示播放技能UI界面
            return false;
        }

        #endregion

        #region 血条相关
        /// <summary>
        /// Head bar names are left as they are.
        /// </summary>
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {

        }
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            headInfoBar.SetFengCeLab(false, string.Empty, 0, string.Empty, string.Empty, false);
        }
        #endregion

        public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {

        }

        /// <summary>
        /// 设置血条上组队状态
        /// </summary>
        public void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            // Team state, guild and ZuduiQizi labels are blanked, as in the other battle types.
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

        public BloodColor GetBloodColor(ViewActor actor)
        {
            // Defenders stay RED; attackers are GREEN for the local player and BLUE otherwise.
            BloodColor color = BloodColor.RED;
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    color = BloodColor.GREEN;
                }
                else
                {
                    color = BloodColor.BLUE;
                }
            }
            return color;
        }

        public void ShowResultPage()
        {
           
        }
        #region 加载资源

        public void LoadResource()
        {
            LoadResourceArea();
        }

        private void LoadResourceArea()
        {
            // Adds the main hero first, then the other attackers, then the defenders. Every hero
            // gets true, whatever the current guid lists hold.
            ViewActor actor = null;
            foreach (EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
                }
            }

            foreach (EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID) continue;
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
            }

            foreach (EngineHero hero in SceneManager.Instance.m_roomData.defender)
            {
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
            }
        }
        #endregion

        public void Release()
        {
        }

        public void DeadState(ViewActor m_viewActor)
        {
            // Dying actors just play die, with no ragdoll.
            m_viewActor.actorModel.Play("die", WrapMode.Once, true);
        }

        /// <summary>
        /// 死亡隐藏角色
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }

        public void BattleFinish( Battle_LogicToSence_PVEBattleOver aEvt)
        {

        }


        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            isNextOrder = false;
            targetVec = pos;
        }

        public bool IsShowSginLigftCircle()
        {
            return true;
        }

        /// <summary>
        /// 场景资源加载完成时事件
        /// </summary>
        public void OnSceneLoadFinished()
        {
            this.OnDestoryUIOpenTargetPage();
            SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
            // The camera target is cleared because the camera stays at a fixed playback position
            // instead of following anyone.
            SceneManager.Instance.m_battleView.cameraTargetActor = null;

            SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            // The start position comes from the recorded CameraPos, not from a follow target.
            SceneCameraMgr.Instance.sceneCamera.BattleStartPositionByPos(ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.CameraPos, false);
            SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattlePVEFixed);

            SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            // The view is set to Running before playback begins. The coroutine lets this method
            // return at once while StartRunChampionsPlayback waits.
            RunCoroutine.Run(StartRunChampionsPlayback());     
        }

        IEnumerator StartRunChampionsPlayback()
        {
            // After three seconds, looks up the playback page under the same key that
            // OnDestoryUIOpenTargetPage opened. If the page is not found, the countdown and skip
            // button are skipped, but playback still starts.
            yield return new WaitForSeconds(3.0f);
            UIChampionsPlaybackBattlePgae championsPlaybackBattlePage = UIPageManager.Instance.GetPage("BattleUI/UIChampionsPlaybackBattlePgae") as UIChampionsPlaybackBattlePgae;
            if (championsPlaybackBattlePage != null)
            {
                championsPlaybackBattlePage.IsStartCountDown = true;
                championsPlaybackBattlePage.ShowBattleSkipBtn();
            }
            SceneManager.Instance.championsPlaybackManager.StartRunning();
        }

        private void OnDestoryUIOpenTargetPage()
        {
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            // 销毁UI
            UIManager.Instance.DestoryUI();

            UIPageManager.Instance.OpenPage("BattleUI/UIChampionsPlaybackBattlePgae", string.Empty, true);
        }

        public void OnSCEnterScene(object data)
        {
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
            string animalName = string.Empty;

            // Only actors whose player ID equals the recorded WinPlayerId play victory; everyone
            // else, on either side, plays fail.
            if(m_viewActor.instHeroData.player.playerID != ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.WinPlayerId)
            {
                animalName = "fail";
            }
            else
            {
                animalName = "victory";
            }              
          
            return animalName;
        }

        public void SetServerResult()
        {
            // Marks the result as coming from the server and all actions as over.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
        }
        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }
        
        public bool IsShowWordsTips(WordsTips evt)
        {
            bool isCanShow = true;

            return isCanShow;
        }

        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // Builds the camera data from the playback record instead of the table: distanceZ
            // comes from NormalCameraPositionZ and the three rotations from CameraAngle's x, y and
            // z, while other fields keep their defaults.
            DictInitialSceneCamer.Model initialData = new DictInitialSceneCamer.Model();
            initialData.distanceZ = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.NormalCameraPositionZ;
            initialData.rotaionX = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.CameraAngle.x;
            initialData.rotaionY = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.CameraAngle.y;
            initialData.rotaionZ = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.CameraAngle.z;
            return initialData;
        }
    }
}
