/*
 * Implements the battle-view callbacks for one battle type, which the shared battle view calls at
 * fixed points such as resource loading, scene entry, actor death, head-bar setup and cleanup.
 * Most methods read or drive singletons: the scene manager's room data and battle view, the scene
 * camera manager, the UI page and box managers, and the team death manager. On entry,
 * OnSceneLoadFinished sends the enter message, and OnSCEnterScene takes the server data, moves the
 * view from Loading to Running and opens the battle page. Several hooks are fixed answers or empty
 * bodies, so the shared code falls back to its own behaviour for them.
 */
namespace Battle {
    using System;
    using UnityEngine;
    using CysaVel;
    using CysaVel.PB;

    public class ViewCountryManager : ViewBattleTypeInterface
    {
        public Camera GetCurCamera()
        {
            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        public float GetCurCameraRotationY()
        {
            var r = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return r;
        }

        //战斗结束后的摄像机动画。
        public void BattleResultCamera()
        {
            // Moves the target camera only on a win, with a camera target actor set and a scene
            // camera present. Losses leave the camera where it was.
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null
            && SceneManager.Instance.m_battleView.isWin
            && SceneCameraMgr.Instance.sceneCamera != null)
            {
                // Sets the child camera at four units back on the local z axis, relative to its
                // parent.
                SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -4);
            }
        }

        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
        }

        public void SwitchUltraSkillCamera(bool active)
        {
            // Turns the battle camera on or off directly. IsUltraSkill always returns false, so
            // this path has no skill condition here.
            CysaVel.SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        public bool IsUltraSkill()
        {
            return false;
        }

        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            var type = TargetActor.instHeroData.objType;
            // Only player actors get a name label and colour. Every other object type keeps
            // whatever the head bar already shows.
            switch (type)
            {
                case Engine.ObjType.PLAYER:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip , false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
                default:
                    break;
            }
        }

        // default name
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            // Stays empty when the actor is not a player or the player name is null or empty. The
            // caller then gets an empty label.
            var nameStr = string.Empty;
            var type = TargetActor.instHeroData.objType;
            switch (type)
            {
                case Engine.ObjType.PLAYER:
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                    {
                        // The country text from ViewTools is appended straight after the name,
                        // with no separator added here.
                        nameStr = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                        if (TargetActor.IsTeamDeadToSword)
                        {
                            // When IsTeamDeadToSword is set, this replaces the plain label. It
                            // puts the localized "common"/"wanjiazhongming" text between the name
                            // and the country.
                            nameStr = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming") + ViewTools.GetCountry(TargetActor);
                        }
                    }
                    break;
                default:
                    break;
            }
            return nameStr;
        }

        private Color GetHeadNameColor(ViewActor TargetActor)
        {

            var color = Color.white;

            var type = TargetActor.instHeroData.objType;
            switch (type)
            {
                case Engine.ObjType.PLAYER:
                    // The local player is always gold. Other players start from their camp: the
                    // default camp is gold and any other camp is red.
                    if (TargetActor.isLocalPlayer)
                    {
                        color = new Color32(0xEE, 0xDB, 0x7F, 0xFF);      //238 219 127
                    }
                    else
                    {
                        if( TargetActor.instHeroData.logicCampType == default(Engine.CampType) ) {
                            color = new Color32(0xEE, 0xDB, 0x7F, 0xFF);      //238 219 127
                        } else {
                            color = new Color32(0xEB, 0x61, 0x61, 0xFF);      //235 97 97
                        }

                        // Checked last, so it overrides the result above. Any non-local player in
                        // the local player's camp turns blue, even when that camp is the default
                        // one.
                        if( TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType ) {
                            color = new Color32(0x7E, 0xC8, 0xEB, 0xFF);      //126 200 235
                        }
                    }
                    break;
                default:
                    break;
            }
            return color;
        }

        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Always hides this label by passing false and empty values, whatever the actor is.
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

        public BloodColor GetBloodColor(ViewActor actor)
        {
            // Every actor that is not an attacker, which covers the defender side, gets red. Among
            // attackers, the local player gets green and all others get blue.
            var bloodColor = BloodColor.RED;
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    bloodColor = BloodColor.GREEN;
                }
                else
                {
                    bloodColor = BloodColor.BLUE;
                }
            }
            return bloodColor;
        }

        //显示战斗结算界面
        public void ShowResultPage()
        {
            CysaVel.UI.UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanResultPage", string.Empty, true);
        }

        public void LoadResource()
        {
            // Characters are created before the obstacle effects, which are built from the room
            // data's obstacle list.
            this.LoadResourceCountry();

            foreach (var t in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(t);
            }
        }

        public void LoadResourceCountry()
        {
            ViewActor actor;
            // The first pass only adds the hero whose GUID matches MainHeroGUID. This puts the
            // main hero into the view before any other actor.
            foreach (Engine.EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
                }
            }

            // The second pass adds the remaining attackers and skips the main hero, so that hero
            // is not added twice.
            foreach (Engine.EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    continue;
                }
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
            }

            // All defenders are added last, with the same flag as the attackers.
            foreach (Engine.EngineHero hero in SceneManager.Instance.m_roomData.defender)
            {
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, true);
            }
        }


        public void Release()
        {
            // Each obstacle runs its own Destroy before its GameObject is destroyed. The
            // dictionary is cleared only after the loop, because changing it while enumerating its
            // Values would throw.
            foreach (Obstacle obs in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                obs.Destroy();
                UnityEngine.GameObject.Destroy(obs.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            // The death animation plays once. IsDeadHide returns true for every actor, so the
            // actor is also hidden right away on death.
            m_viewActor.actorModel.Play("die", WrapMode.Once, true, 0f);
        }

        // 死亡立即隐藏
        public bool IsDeadHide( ViewActor viewActor ) {
            return true;
        }

        //战斗结束
        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {
        }

        public	void  UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec )
        {
            // Out parameters must be assigned. Here there is never a next order, and the target is
            // the given position unchanged.
            isNextOrder = false;
            targetVec = pos;
        }

        public bool IsShowSginLigftCircle()
        {
            return true;
        }

        public void OnSceneLoadFinished()
        {
            // The order matters. The player is registered first, then the load-done event is
            // raised, and only then is the enter message sent to the server.
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
            SceneManager.Instance.SendCsEnterCountryMsg();
        }

        public void OnSCEnterScene(System.Object data)
        {
            // Uses an "as" cast, so data of any other type makes msg null before the fields below
            // are read.
            SCEnterCountryWar msg = data as SCEnterCountryWar;

            // The attacking country and the war's start and end times are stored on GuoZhanMgr
            // before OnEnterBattle runs at the end of this method.
            GuoZhanMgr.Inst.m_attackCountryId = msg.sceneInfo.offCountry;
            GuoZhanMgr.Inst.m_startTime = msg.sceneInfo.startTime;
            GuoZhanMgr.Inst.m_endTime = msg.sceneInfo.endTime;

            // 如果已经在loading状态
            if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == ViewState.Loading)
            {
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                // The camera follows PlayerObjCtrl, and it is also set as cameraTargetActor, which
                // BattleResultCamera checks later.
                SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);

                OnDestoryUIOpenTargetPage();

                // Running is entered only after the camera and the page are ready.
                SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            }
            GuoZhanMgr.Inst.OnEnterBattle();
        }

        //打开界面。
        private void OnDestoryUIOpenTargetPage()
        {
            // The word-tip anchor's children are cleared and the current UI destroyed before the
            // battle page opens, so old tips and pages do not stay on top of it.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);

            CysaVel.UI.UIManager.Instance.DestoryUI();
            CysaVel.UI.UIPageManager.Instance.OpenPage("Home/UICountryBattlePage", string.Empty, true);

        }

        public void OnActorRun(ViewActor m_viewActor)
        {
            // A mount is summoned only when every guard passes: local player, riding allowed, not
            // already riding, and enough time spent moving.
            if (!m_viewActor.isLocalPlayer)
            {
                return;
            }
            if (!m_viewActor.instHeroData.heroRideManager.IsCanRide)
            {
                return;
            }
            if (m_viewActor.actorRide.IsRiding())
            {
                return;
            }
            var runRideTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.HeroRideTime);
            // Example: if the HeroRideTime config is 3 and moveTimer is 2, the method returns
            // without summoning. At 3 or more it goes on.
            if (m_viewActor.moveTimer < runRideTime)
            {
                return;
            }
            //召唤坐骑
            if (!SceneManager.Instance.IsMainPlayerInBattling)
            {
                m_viewActor.manager.ExportMainHeroRideState((int)RideState.Ride);
            }
        }

        public void OnDead(ViewActor ctrl)
        {
            // The death of the local player's own hero shows a death dialog. It goes through
            // GetHeroIsAllDie, which hands the team result to ShowMainHeroDeadBox.
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowMainHeroDeadBox);
            }
            else if (ctrl.attackStateEventData != null && ctrl.attackStateEventData.sourceHeroGUID == NetManager.Instance.playerID && ctrl.isPlayer)
            {
                // A kill popup appears only for player victims whose last attack source GUID
                // equals the local player ID.
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("battle", "killEnemy"), ctrl.instHeroData.player.playerName));
            }
        }

        public void ShowMainHeroDeadBox(bool isAlldie)
        {
            var time = (int)MMOTeamDieManager.Instance.DieCoolTime;
            var enemyName = SceneManager.Instance.m_battleView.GetEnemyName();
            // The branch follows the manager's IsAllDie property, not the isAlldie parameter. Both
            // pages use the same cooldown, the same enemy name and the same reborn callback.
            if (MMOTeamDieManager.Instance.IsAllDie)
            {
                // With the whole team dead, the first option is the reborn_0 text and the final
                // flag is true.
                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage
                    (new string[] { LanguageManager.Instance.GetText("battle", "reborn_0"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") },
                     LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"), enemyName), time, MMOTeamDieManager.Instance.OnRebornCallBack, true);
            }
            else
            {
                // With teammates still alive, the first option is a hero change and the final flag
                // is false.
                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage
                    (new string[] { LanguageManager.Instance.GetText("battle", "changHero"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") }
                    , LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "changherodecs"), enemyName), time, MMOTeamDieManager.Instance.OnRebornCallBack, false);
            }
        }

        /// <summary>
        /// 有可能玩家在离线后被打死......至少要重新弹出自己死亡的UI,调取逻辑只适合全自动战斗的玩法
        /// </summary>
        public void CheckMainHeroDead()
        {
            // Each link is null-checked in turn, so calling this before the battle view or the
            // player exists does nothing.
            if (SceneManager.Instance.m_battleView != null &&
                SceneManager.Instance.m_battleView.PlayerObjCtrl != null &&
                SceneManager.Instance.m_battleView.PlayerObjCtrl.IsDead)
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
            // Marks the outcome as decided by the server, for the battle finish manager.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        public bool IsShowWordsTips(WordsTips evt)
        {
            // Word tips show only when the local player is the affected actor or the source.
            // Events with neither are filtered out.
            if (evt.actor != null && evt.actor.isLocalPlayer)
            {
                return true;
            }
            if (evt.sourceactor != null && evt.sourceactor.isLocalPlayer)
            {
                return true;
            }
            return false;
        }

        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // Looks up the camera data by the room's scene ID and a fixed second argument. The
            // model comes back as the lookup returns it.
            var data = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, 5);
            return data;
        }

    }//class ViewCountryManager
}//namespace Battle
