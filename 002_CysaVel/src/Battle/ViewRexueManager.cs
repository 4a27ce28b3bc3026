/*
 * Implements the per-mode battle hooks for a country battle mode, using the same singletons, spawn
 * order and obstacle teardown as the sibling hook class in this folder. It differs where names,
 * titles and results are concerned: only players get a name (with a country suffix), a colour and
 * a title through UITitleManager, and dead actors stay shown. OnSCEnterScene expects an
 * SCBloodBattleStart. From it, OnSCEnterScene stores the attacking country and the start and end
 * times in GuoZhanMgr, runs the Loading-to-Running setup once with the country battle page, and
 * then calls GuoZhanMgr.OnEnterBattle. A kill by the local player raises a popup, and the server
 * result sets only IsResultByServer.
 */
using UnityEngine;
using CysaVel;
using Battle.Engine;
using CysaVel.PB;

namespace Battle
{
    public class ViewRexueManager : ViewBattleTypeInterface
    {


        public ViewRexueManager()
        { }

        public UnityEngine.Camera GetCurCamera()
        {
            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        public float GetCurCameraRotationY()
        {
            float y = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return y;
        }

        public void BattleResultCamera()
        {
            // Acts only after a win with a camera target and a live scene camera, placing the
            // target camera at local (0, 0, -4).
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.isWin && SceneCameraMgr.Instance.sceneCamera != null)
            {
                SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -4);
            }
        }

        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
        }

        public void SwitchUltraSkillCamera(bool active)
        {
            SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        public bool IsUltraSkill()
        {
            // Returns true for every call in this mode.
            return true;
        }


        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Only PLAYER actors get a name and colour; the labels of monsters, NPCs and other
            // types are left untouched.
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
            }
        }
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            string s = string.Empty;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                    {
                        // The country text always comes last. For example, a player named A
                        // normally shows A plus the country text; with IsTeamDeadToSword it shows
                        // A, then the "wanjiazhongming" text, then the country text.
                        s = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                        if (TargetActor.IsTeamDeadToSword)
                        {
                            s = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming")+ ViewTools.GetCountry(TargetActor);
                        }
                    }

                    break;
            }
            return s;
        }

        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            Color _color = Color.white;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:

                    // The local player always gets the first colour. Others start with that same
                    // colour if THE_LONE_RANGER or with the enemy colour otherwise, and sharing
                    // the local player's camp overrides both with the camp colour, so a
                    // lone-ranger player in the local camp ends up with the camp colour.
                    if (TargetActor.isLocalPlayer)
                    {
                        _color = new Color32(238, 219, 127, 255);
                    }
                    else
                    {
                        if (TargetActor.instHeroData.logicCampType == CampType.THE_LONE_RANGER)
                        {
                            _color = new Color32(238, 219, 127, 255);
                        }
                        else
                        {
                            _color = new Color32(235, 97, 97, 255);
                        }
                        if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                        {
                            _color = new Color32(126, 200, 235, 255);
                        }
                    }

                    break;
            }
            return _color;
        }

        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Titles are set only for players, from their chengHao fields, with isLocalPlayer
            // passed along.
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    CysaVel.UITitleManager.Instance.SetTitleType(headInfoBar, TargetActor.instHeroData.player.chengHaoName, TargetActor.instHeroData.player.chengHaoLevel, TargetActor.instHeroData.player.chengHaoPic, TargetActor.instHeroData.player.chengHaoIcon, TargetActor.isLocalPlayer);
                    break;
            }
        }

        /// <summary>
        /// Leaves the title label unchanged in this mode.
        /// </summary>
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
        public BloodColor GetBloodColor(ViewActor actor)
        {
            BloodColor type = BloodColor.RED;
            // Same rule as above: GREEN for the local attacker, BLUE for other attackers, RED for
            // every defender.
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    type = BloodColor.GREEN;
                }
                else
                {
                    type = BloodColor.BLUE;
                }
            }
            return type;
        }

        public void ShowResultPage()
        {
            // Opens the GuoZhan result page instead of leaving the scene.
            CysaVel.UI.UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanResultPage", string.Empty);
        }

        public void LoadResource()
        {
            LoadResourceCountry();
            foreach (EngineObstacle eo in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(eo);
            }
        }
        /// <summary>
        /// 国战加地图 资源
        /// </summary>
        public void LoadResourceCountry()
        {
            ViewActor va;
            // The main hero is spawned first, then the other attackers with it skipped, then every
            // defender without a GUID check.
            foreach (EngineHero eh in SceneManager.Instance.m_roomData.attacker)
            {
                if (eh.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                    va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh, true);
            }
            foreach (EngineHero eh1 in SceneManager.Instance.m_roomData.attacker)
            {
                if (eh1.guid == SceneManager.Instance.m_battleView.MainHeroGUID) continue;
                va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh1, true);
            }

            foreach (EngineHero eh2 in SceneManager.Instance.m_roomData.defender)
            {
                va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh2, true);
            }
        }



        public void Release()
        {
            // Obstacles are destroyed inside the loop and the dictionary is cleared only
            // afterwards, so the enumeration is not disturbed.
            foreach (Obstacle o in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                o.Destroy();
                Object.Destroy(o.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            m_viewActor.actorModel.Play("die", WrapMode.Once, true);
        }

        public bool IsDeadHide(ViewActor viewActor)
        {
            // Returns false, so dead actors stay visible after the die clip.
            return false;
        }

        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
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

        public void OnSceneLoadFinished()
        {
            // Unlike the sibling mode, no minimap target is set; only SECTR and the load-done
            // event come before the enter message.
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());

            //客户端加载场景完成，发送请求到服务器即同步时间
            SceneManager.Instance.SendCsEnterRexueMsg();
        }

        public void OnSCEnterScene(object data)
        {
            // data must be an SCBloodBattleStart: with any other type the as-cast yields null and
            // the next line's sceneInfo access throws.
            SCBloodBattleStart evt = data as SCBloodBattleStart;
            // The country and time fields are written before the Loading check, so every call
            // refreshes them, and OnEnterBattle also runs on every call whether or not the setup
            // ran.
            CysaVel.GuoZhanMgr.Inst.m_attackCountryId = evt.sceneInfo.offCountry;  //进攻方阵营
            CysaVel.GuoZhanMgr.Inst.m_startTime = evt.sceneInfo.startTime;
            CysaVel.GuoZhanMgr.Inst.m_endTime = evt.sceneInfo.endTime;
            // The Loading guard plus switching to Running at the end means the camera and UI setup
            // happens only once.
            if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == ViewState.Loading)
            {
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);

                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
                OnDestoryUIOpenTargetPage();
                SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            }
            
            CysaVel.GuoZhanMgr.Inst.OnEnterBattle();
        }

        void OnDestoryUIOpenTargetPage()
        {
            // Tip objects are cleared and all UI destroyed before the country battle page is
            // opened.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            CysaVel.UI.UIManager.Instance.DestoryUI();
            CysaVel.UI.UIPageManager.Instance.OpenPage(@"Home/UICountryBattlePage", string.Empty);
        }

        public void OnActorRun(ViewActor m_viewActor)
        {
        }

        public void OnDead(ViewActor ctrl)
        {
            // The local player's death opens the die box. Otherwise, a dead player whose
            // deadExportData names the local player as sourceHeroGUID triggers a kill popup with
            // the victim's name; all other deaths do nothing.
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowMainHeroDeadBox);
            }
            else if (ctrl.deadExportData != null && ctrl.deadExportData.sourceHeroGUID == CysaVel.NetManager.Instance.playerID && ctrl.isPlayer)        //主角击杀
            {
                string name =ctrl.instHeroData.player.playerName;

                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("battle", "killEnemy"), name));
            }
        }

        public void ShowMainHeroDeadBox(bool isAllDie)
        {

            int coolTime = (int)MMOTeamDieManager.Instance.DieCoolTime;
            string EnemyName = SceneManager.Instance.m_battleView.GetEnemyName();




            // Picks the layout by MMOTeamDieManager.IsAllDie: reborn_0 with reborn_desc and true
            // when all are dead, changHero with changherodecs and false otherwise. Both texts are
            // formatted with the enemy name.
            if (MMOTeamDieManager.Instance.IsAllDie)
            {
                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(
                    new string[] { LanguageManager.Instance.GetText("battle", "reborn_0"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") },
                    LanguageManager.Instance.GetText("battle", "title"),
                    string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"),EnemyName),
                     coolTime,
                     MMOTeamDieManager.Instance.OnRebornCallBack, true);
            }
            else
            {

                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(
                   new string[] { LanguageManager.Instance.GetText("battle", "changHero"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") },
                   LanguageManager.Instance.GetText("battle", "title"),
                   string.Format(LanguageManager.Instance.GetText("battle", "changherodecs"),EnemyName),
                    coolTime,
                    MMOTeamDieManager.Instance.OnRebornCallBack, false);
            }


        }


        public void CheckMainHeroDead()
        {
            // Runs the same die-box path as OnDead, but only after confirming the player
            // controller exists and is dead.
            if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null && SceneManager.Instance.m_battleView.PlayerObjCtrl.IsDead)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowMainHeroDeadBox);
            }
        }

        public string GetResultAni(ViewActor m_viewActor)
        {
            return string.Empty;
        }

        public void SetServerResult()
        {
            // Only the server-result flag is raised; IsAllActionOver and IsAllActroPlayAni keep
            // whatever values they had.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        public bool IsShowWordsTips(WordsTips evt)
        {
            // evt itself must be non-null since it is read directly; a tip shows only when the
            // local player is its target or its source.
            if (evt.actor != null && evt.actor.isLocalPlayer)
            {
                return true;
            }
            else if (evt.sourceactor != null && evt.sourceactor.isLocalPlayer)
            {
                return true;
            }
            return false;
        }


        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {            
            //根据战斗类型获取初始化摄像机数据
            DictInitialSceneCamer.Model md = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID,
                                            6);
            return md;
        }
    }

}
