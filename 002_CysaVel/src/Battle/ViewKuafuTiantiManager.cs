/*
 * Runs the battle view for the cross-server ladder mode named KuafuTianti, and always uses the
 * scene camera. Attackers are loaded with the main hero first; each defender is flagged by whether
 * it is in the current defender's guid list. After the scene loads, it rebuilds the UI around the
 * arena battle page and starts a coroutine on SceneManager. That coroutine moves the view to
 * Running after 3 seconds and shows the leave button DELY_OPEN_JUMP_TIME seconds after that. At
 * battle end it hides the leave button and reports the win flag to the ladder manager; the server
 * result sets every finish flag at once.
 */
using UnityEngine;
using System.Collections;
using CysaVel.UI;
using System.Collections.Generic;
using Battle.Engine;

namespace Battle
{
    public class ViewKuafuTiantiManager : ViewBattleTypeInterface
    {
        /// <summary>
        /// Seconds between the switch to Running and the leave button appearing, so the button
        /// shows 8 seconds after scene load in total.
        /// </summary>
        public const float DELY_OPEN_JUMP_TIME = 5f;
       
        public ViewKuafuTiantiManager() { }

        public UnityEngine.Camera GetCurCamera()
        {
            return CysaVel.SceneCameraMgr.Instance.sceneCamera.camera;
        }

        public float GetCurCameraRotationY()
        {
            float rY = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();

            return rY;
        }

        /// <summary>
        /// Acts only on a win with a camera target and a scene camera; it then moves the target
        /// camera to local Z -4.
        /// </summary>
        public void BattleResultCamera()
        {
            if (null != SceneManager.Instance.m_battleView.cameraTargetActor 
                && SceneManager.Instance.m_battleView.isWin
                && null != CysaVel.SceneCameraMgr.Instance.sceneCamera)
            {
                CysaVel.SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0f, 0f, -4f);
            }
        }

        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
        }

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
            headInfoBar.SetFengCeLab(false,string.Empty,0,string.Empty,string.Empty,false);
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
        /// Only attackers are coloured: GREEN for the local player and BLUE for the rest. Every
        /// defender stays RED.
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

            return stateBarType;
        }

        /// <summary>
        /// 显示战斗结果面板
        /// </summary>
        public void ShowResultPage()
        {
            // Opens the result page with query "type=5" for this mode.
            CysaVel.UI.UIResultPage resultPage = UIPageManager.Instance.OpenPage("BattleResult/UIResultPage", "type=5", true) as CysaVel.UI.UIResultPage;
        }

        public void LoadResource()
        {
            LoadResourceArea();
        }

        private void LoadResourceArea()
        {
            ViewActor tmpView;
            // The first pass adds only the main hero, so it exists before any teammate; the second
            // loop adds the remaining attackers.
            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (tmpHero.guid != SceneManager.Instance.m_battleView.MainHeroGUID)
                    continue;

                tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero,
                    SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(tmpHero.guid));
            }

            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (tmpHero.guid != SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero,
                        SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(tmpHero.guid));
                }
            }

            // Each defender's flag is whether its guid is in the current defender's guid list.
            foreach (EngineHero tmpHero in SceneManager.Instance.m_roomData.defender)
            {
                tmpView = SceneManager.Instance.m_battleView.AddRemoteCharactor(tmpHero,
                    SceneManager.Instance.m_battleEngine.roomData.currentDefencer.arrayGuids.Contains(tmpHero.guid));
            }
        }

        public void Release()
        {
        }

        /// <summary>
        /// Every death plays "die" once here, with no ragdoll or drop event.
        /// </summary>
        public void DeadState(ViewActor m_viewActor)
        {
            m_viewActor.actorModel.Play("die", UnityEngine.WrapMode.Once, true, 0);
        }

        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }

        //interface impliment
        public void BattleFinish(CysaVel.Battle_LogicToSence_PVEBattleOver aEvt)
        {
            CysaVel.Battle_LogicToSence_PVEBattleOver pveEvt = aEvt;
            // Hides the leave button with isChange true, then reports the attacker's win flag to
            // the ladder manager with null for its other two arguments.
            ShowAreanOneKeyLeaveBattle(false,true);
            KuaFuManager.Instance.TiantiManager.EndTiantiBattle(pveEvt.attackWin, null, null);
        }

        /// <summary>
        /// Leaves the circle target at the given position and never marks it as a next order.
        /// </summary>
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
        /// The coroutine's body waits 3 seconds before it does anything, so the camera setup below
        /// finishes first. Camera_Common is selected before the follow target is set, and the
        /// camera ends in the Normal state. The load-done event is sent last.
        /// </summary>
        public void OnSceneLoadFinished()
        {
            OnDestoryUIOpenTargetPage();
            SceneManager.Instance.StartCoroutine(StopThreeTime());
            CysaVel.SceneCameraMgr.Instance.ChangeCameraType(CysaVel.SceneCameraMgr.CameraType.Camera_Common);
            SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            CysaVel.SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
            CysaVel.SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
            CysaVel.SceneEventManager.SendEvent(new CysaVel.SceneResourceLoadDoneEvent());
        }

        private void OnDestoryUIOpenTargetPage()
        {
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            CysaVel.UI.UIManager.Instance.DestoryUI();
            // Opens the arena battle page right away; StopThreeTime reopens it after closing the
            // other pages.
            UIArenaBattlePgae uiArena = UIPageManager.Instance.OpenPage("BattleUI/UIArenaBattlePgae", string.Empty, true) as UIArenaBattlePgae;
        }

        /// <summary>
        /// 接收到场景切入消息
        /// </summary>
        /// <param name="data"></param>
        public void OnSCEnterScene(object data)
        {

        }

        /// <summary>
        /// Running on SceneManager ties the coroutine to that MonoBehaviour. After the 3-second
        /// wait, the view state moves to Running and every page except the bottom one is closed.
        /// The arena page is then reopened, and its refresh timer starts only if OpenPage returned
        /// that page type.
        /// </summary>
        System.Collections.IEnumerator StopThreeTime()
        {
            yield return new WaitForSeconds(3);
            SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            UIPageManager.Instance.ClosePagesRetainBottom();
            UIArenaBattlePgae uiFubenResultPage = UIPageManager.Instance.OpenPage("BattleUI/UIArenaBattlePgae", string.Empty, true) as UIArenaBattlePgae;
            if (uiFubenResultPage != null)
            {
                uiFubenResultPage.StarRefreshTime(true);
            }
            
            yield return new WaitForSeconds(DELY_OPEN_JUMP_TIME);
            ShowAreanOneKeyLeaveBattle(true);
        }
        /// <summary>
        /// 显示离开当前战斗按钮
        /// </summary>
        /// <param name="isShow"></param>
        void ShowAreanOneKeyLeaveBattle(bool isShow,bool isChange = false)
        {
            UIArenaBattlePgae uiArena = UIPageManager.Instance.GetPage("BattleUI/UIArenaBattlePgae") as UIArenaBattlePgae;
            if (uiArena != null)
            {
                uiArena.ShowLeaveBt(isShow,isChange);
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
        /// <summary>
        /// A player on the attacking side plays "victory" on a win; a defending player gets the
        /// reverse. Monsters play "victory" only when the attacker lost, and other object types get
        /// an empty string.
        /// </summary>
        public string GetResultAni(ViewActor m_viewActor)
        {
            string anim = string.Empty;

            if (m_viewActor.instHeroData.objType == ObjType.PLAYER)
            {
                if (m_viewActor.IsAttacker)
                {
                    anim = !m_viewActor.manager.isWin ? "fail" : "victory";
                }
                else
                {
                    anim = !m_viewActor.manager.isWin ? "victory" : "fail";
                }
            }
            else if (m_viewActor.instHeroData.objType == ObjType.MONSTER)
            {
                anim = !m_viewActor.manager.isWin ? "victory" : "fail";
            }

            return anim;
        }

        /// <summary>
        /// All three finish flags are set at once; unlike a fuben win, there is no delay timer.
        /// </summary>
        public void SetServerResult()
        {
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        public bool IsShowWordsTips(CysaVel.WordsTips evt)
        {
            bool show = true;
            return show;
        }

        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // Looks up the initial camera by the room's sceneID with battle type 14, where the
            // fuben lookup uses copyId.
            DictInitialSceneCamer.Model model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, 14);
            return model;
        }
    }
}
