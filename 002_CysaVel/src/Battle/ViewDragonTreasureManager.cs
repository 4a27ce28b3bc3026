/*
 * Provides the dragon-treasure scene's answers to ViewBattleTypeInterface, so the shared battle
 * view can ask it about cameras, head-bar labels, health-bar colours, death handling and scene
 * entry. It keeps no state of its own and reads and drives global singletons such as SceneManager,
 * SceneCameraMgr, TeamManager and DragonTreasureManager. Entry runs as a chain: LoadResource
 * spawns actors and obstacle effects, OnSceneLoadFinished sends the enter request, OnSCEnterScene
 * records the scene id and asks for layer info, and OnRecvLayerInfo switches the view from Loading
 * to Running. A local hero's death goes through MMOTeamDieManager to either a reborn dialog or a
 * captain change.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;
using Battle.Engine;

namespace Battle
{
    /// <summary>
    /// Stateless strategy object; every call works on the current singleton state, so one instance
    /// can serve repeated scene entries.
    /// </summary>
    public class ViewDragonTreasureManager : ViewBattleTypeInterface
    {
        #region interface
        public ViewDragonTreasureManager()
        {
        }

        public Camera GetCurCamera()
        {
            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        public float GetCurCameraRotationY()
        {
            float angle = SceneCameraMgr.Instance.sceneCamera.GetRotationY();

            return angle;
        }

        public void BattleResultCamera()
        {
            // The camera is pulled in only when there is a camera target, the battle is won and a
            // scene camera exists; in any other case it stays where it is.
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null
            && SceneManager.Instance.m_battleView.isWin
            && SceneCameraMgr.Instance.sceneCamera != null
            )
            {
                // Places the target camera 4 units back along its parent's local z axis, centred
                // on the target.
                SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0f, 0f, -4f);
            }
        }

        /// <summary>
        /// Skill cameras are not used in this battle type, so the call does nothing.
        /// </summary>
        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
        }

        public void SwitchUltraSkillCamera(bool active)
        {
            SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        /// <summary>
        /// Always reports that no ultra skill is active.
        /// </summary>
        public bool IsUltraSkill()
        {
            return false;
        }

        /// <summary>
        /// Only player actors get a name; for other object types the head bar is left as it was.
        /// The VIP level and attackable flag travel with the name text.
        /// </summary>
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            ObjType tarObjType = TargetActor.instHeroData.objType;
            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, TargetActor.instHeroData.player.isCanBeAttack);
                        headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds "name + country". When IsTeamDeadToSword is set, the localized
        /// "common"/"wanjiazhongming" text is placed between name and country. An empty or null
        /// player name returns an empty string.
        /// </summary>
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            string headName = string.Empty;

            ObjType tarObjType = TargetActor.instHeroData.objType;
            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                        {
                            headName = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                            if (TargetActor.IsTeamDeadToSword)
                            {
                                headName = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming") + ViewTools.GetCountry(TargetActor);
                            }
                        }
                    }
                    break;
            }

            return headName;
        }

        /// <summary>
        /// Non-players stay white. For players the colour is picked in order: the local player and
        /// lone-ranger-camp players get (238,219,127), other players (235,97,97). Then any remote
        /// player in the local player's camp is overridden to (126,200,235), so a lone ranger
        /// sharing that camp also ends blue-ish.
        /// </summary>
        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            Color headNameColor = Color.white;
            ObjType tarObjType = TargetActor.instHeroData.objType;
            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        if (TargetActor.isLocalPlayer)
                        {
                            headNameColor = new Color32(238, 219, 127, 255);
                        }
                        else
                        {
                            if (TargetActor.instHeroData.logicCampType == CampType.THE_LONE_RANGER)
                            {
                                headNameColor = new Color32(238, 219, 127, 255);
                            }
                            else
                            {
                                headNameColor = new Color32(235, 97, 97, 255);
                            }

                            // Reads PlayerObjCtrl directly, so the local player's controller is
                            // expected to exist whenever a remote player's name colour is
                            // computed.
                            if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                            {
                                headNameColor = new Color32(126, 200, 235, 255);
                            }
                        }
                    }
                    break;
            }

            return headNameColor;
        }

        /// <summary>
        /// Hands the player's title name, level, picture and icon to UITitleManager, with
        /// isLocalPlayer so it can treat the own title differently; non-players are skipped.
        /// </summary>
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            ObjType tarObjType = TargetActor.instHeroData.objType;
            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        UITitleManager.Instance.SetTitleType(headInfoBar, TargetActor.instHeroData.player.chengHaoName, TargetActor.instHeroData.player.chengHaoLevel, TargetActor.instHeroData.player.chengHaoPic, TargetActor.instHeroData.player.chengHaoIcon, TargetActor.isLocalPlayer);
                    }
                    break;
            }
        }

        /// <summary>
        /// Intentionally empty: this battle type shows no separate title label.
        /// </summary>
        public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {

        }

        public void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            // Without player data or a local controller there is nothing to compare teams against,
            // so the label is left unchanged.
            if (actor.instHeroData.player == null || SceneManager.Instance.m_battleView.PlayerObjCtrl == null)
                return;

            ObjType tarObjType = actor.instHeroData.objType;

            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        //设置组队状态
                        bool isInMyTeam = TeamManager.Instance.IsInMyTeam(actor.instHeroData.player.playerID);

                        // Teammates and the local player see the team text: while the team is in
                        // Wait status it is the formatted "someonesTeam" text with the leader's
                        // name, in any other status it is cleared.
                        if (isInMyTeam || actor.isLocalPlayer)
                        {
                            switch (TeamManager.Instance.CurTeamStatus)
                            {
                                case TeamStatus.Wait:
                                    {
                                        string teamLeaderName = string.Empty;
                                        // A missing leader yields an empty name in the formatted
                                        // text rather than skipping it.
                                        if (TeamManager.Instance.GetLeaderInfo() != null)
                                        {
                                            teamLeaderName = TeamManager.Instance.GetLeaderInfo().PlayerName;
                                        }
                                        headInfoBar.SetTeamStateText(string.Format(LanguageManager.Instance.GetText("team", "someonesTeam"), teamLeaderName));
                                    }
                                    break;
                                default:
                                    {
                                        headInfoBar.SetTeamStateText(string.Empty);
                                    }
                                    break;
                            }
                        }

                        // This check runs after the block above and wins, so if IsInMyTeam is
                        // false even for the local player, the Wait text just set is cleared
                        // again.
                        if (!isInMyTeam)
                        {
                            headInfoBar.SetTeamStateText(string.Empty);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The guild line is the union name, extended with the post description in brackets when
        /// the post counts as a union post, e.g. name U with post description P gives "U  [ P ]".
        /// The label colour is set to (255,186,0) in every case.
        /// </summary>
        public void SetGuildLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            string textContent = string.Empty;

            textContent = actor.instHeroData.player.unionName;

            if (UnionManager.Instance.IsUnionPost((DictUnionPositionNameEnum)actor.instHeroData.player.unionPost))
            {
                textContent = actor.instHeroData.player.unionName + "  [ " + UnionManager.Instance.UnionPostModel((DictUnionPositionNameEnum)actor.instHeroData.player.unionPost).post_desc + " ]";
            }

            headInfoBar.SetGuildLab(textContent);
            headInfoBar.SetGuildLabColor(new Color32(255, 186, 0, 255));
        }

        public void SetZuduiQizi(HeadInfo3D headInfoBar, ViewActor actor)
        {
            // Resets the flag first, so non-player actors always end with it hidden.
            headInfoBar.SetZuduiQizi(false, false);
            ObjType tarObjType = actor.instHeroData.objType;
            switch (tarObjType)
            {
                case ObjType.PLAYER:
                    {
                        bool isInMyTeam = TeamManager.Instance.IsInMyTeam(actor.instHeroData.player.playerID);
                        ClientSceneTeamMemberInfo leaderInfo = TeamManager.Instance.GetLeaderInfo();
                        bool isLeader = false;
                        // The actor is marked leader only when a leader exists and its PlayerId
                        // matches the actor's playerID.
                        if (leaderInfo != null && leaderInfo.PlayerId == actor.instHeroData.player.playerID)
                        {
                            isLeader = true;
                        }

                        if (isInMyTeam)
                        {
                            // The flag shows only for members of the local team, with the leader
                            // variant chosen by isLeader.
                            headInfoBar.SetZuduiQizi(true, isLeader);
                        }
                        else
                        {
                            headInfoBar.SetZuduiQizi(false, false);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Defenders get RED; on the attacking side the local player gets GREEN and every other
        /// attacker BLUE.
        /// </summary>
        public BloodColor GetBloodColor(ViewActor actor)
        {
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

        public void LoadResource()
        {
            // Actors are spawned before obstacle effects, one effect load per obstacle in the room
            // data.
            LoadResourceDragonTreasure();

            //load obstacle effect
            foreach (EngineObstacle obstacle in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(obstacle);
            }
        }

        /// <summary>
        /// Adds the main hero first, then every other attacker (the second loop skips the main hero
        /// so it is not added twice), then all defenders, each as a remote character with the flag
        /// true.
        /// </summary>
        public void LoadResourceDragonTreasure()
        {
            //add attacker and defender
            foreach (EngineHero temp in SceneManager.Instance.m_roomData.attacker)
            {
                if (temp.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    ViewActor actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(temp, true);
                }
            }

            foreach (EngineHero temp in SceneManager.Instance.m_roomData.attacker)
            {
                if (temp.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    continue;
                }

                ViewActor actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(temp, true);
            }

            foreach (EngineHero temp in SceneManager.Instance.m_roomData.defender)
            {
                ViewActor actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(temp, true);
            }
        }

        public void Release()
        {
            // Each obstacle gets its own Destroy call before its GameObject is destroyed.
            foreach (Obstacle obstacle in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                obstacle.Destroy();
                GameObject.Destroy(obstacle.gameObject);
            }

            // Clears the dictionary so it holds no references to destroyed obstacles for the next
            // scene.
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        /// <summary>
        /// Plays "die" once. For an actor that enters the scene already dead, the clip is jumped to
        /// its end and sampled so the body appears lying without the animation.
        /// </summary>
        public void DeadState(ViewActor m_viewActor)
        {
            m_viewActor.actorModel.Play("die", WrapMode.Once, true, 0.0f);

            if (m_viewActor.instHeroData.initDead)
            {
                AnimationState state = m_viewActor.actorModel.GetAnimState("die");
                if (state != null)
                {
                    // Sets the time just short of the clip end, e.g. a 1.0 s clip gives (1.0 -
                    // 0.033) / 1.0 = 0.967; Sample then applies that pose immediately.
                    state.normalizedTime = (state.length - 0.033f) / state.length;
                    m_viewActor.actorModel.Sample();
                }
            }
        }

        /// <summary>
        /// Dead actors stay visible in this battle type.
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            return false;
        }

        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {
        }

        /// <summary>
        /// No guidance circle target here: isNextOrder is false and the target is the given
        /// position unchanged.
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
        /// Order of steps: register the player with the scene's SECTR handling, announce that scene
        /// resources are loaded, then ask the server to enter the dragon-treasure scene, whose
        /// reply arrives in OnSCEnterScene.
        /// </summary>
        public void OnSceneLoadFinished()
        {
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
            SceneManager.Instance.SendCsEnterDragonTreasureMsg();
        }

        public void OnSCEnterScene(object data)
        {
            // Stores the reply's scene type as the current SceneId, then requests the current
            // layer info with OnRecvLayerInfo as the callback.
            SCEnterDragonTreasureScene msg = data as SCEnterDragonTreasureScene;
            DragonTreasureManager.Instance.SceneId = msg.sceneInfo.sceneType;
            DragonTreasureManager.Instance.SendGetDragonTreasureCurLayerInfo(OnRecvLayerInfo);
        }

        /// <summary>
        /// Does nothing on a failed request and returns 0 in every case.
        /// </summary>
        public uint OnRecvLayerInfo(object ipacket, bool success)
        {
            if (success)
            {
                SCGetDragonTreasureCurLayerInfo msg = ipacket as SCGetDragonTreasureCurLayerInfo;
                DragonTreasureManager.Instance.RecvCurLayerInfo(msg);

                // Only a reply arriving while the view is still Loading performs the camera setup,
                // UI swap and switch to Running; later replies only update layer info and
                // colliders.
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

                // Finds the scene root by its resource id from the scene table and marks every
                // BoxCollider under it, inactive ones included, with RayCastIgnore.
                DictScene.Model sModel = DictDataManager.Instance.dictScene.GetModel(msg.sceneId);
                if (sModel != null)
                {
                    LogFact.Inst().LogMsg("dragontreasure scene res is : " + sModel.sence_res_id);
                    GameObject dragonScene = GameObject.Find(sModel.sence_res_id);
                    if (dragonScene != null)
                    {
                        LogFact.Inst().LogMsg("dragonScene is here.....");
                        BoxCollider[] boxColliders = dragonScene.GetComponentsInChildren<BoxCollider>(true);
                        for (int i = 0; i < boxColliders.Length;i++)
                        {
                            //add RayCastIgnore 
                            if (boxColliders[i].gameObject.GetComponent<RayCastIgnore>() == null)
                            {
                                boxColliders[i].gameObject.AddComponent<RayCastIgnore>();
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Clears the world tip anchor's children and destroys the current UI before opening the
        /// dragon-treasure battle page, then requests the drop-item page.
        /// </summary>
        private void OnDestoryUIOpenTargetPage()
        {
            //destory other ui page
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            UIManager.Instance.DestoryUI();

            //open battle page
            UIPageManager.Instance.OpenPage("Home/UIDragonTreasureBattlePage", string.Empty, true);
            BoxManager.intance.GetDropItemPage();
        }

        /// <summary>
        /// Auto-ride is tried only for the local player who may ride and is not riding, after
        /// moving at least HeroRideTime; e.g. with HeroRideTime 3 a moveTimer of 2 returns, 3
        /// continues.
        /// </summary>
        public void OnActorRun(ViewActor m_viewActor)
        {
            if (!m_viewActor.isLocalPlayer) return;
            if (!m_viewActor.instHeroData.heroRideManager.IsCanRide) return;
            if (m_viewActor.actorRide.IsRiding()) return;

            int cdTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.HeroRideTime);
            if (m_viewActor.moveTimer < cdTime) return;

            // Ride state 1 is exported only while the main player is not in battle.
            if (!SceneManager.Instance.IsMainPlayerInBattling)
                m_viewActor.manager.ExportMainHeroRideState(1);
        }

        /// <summary>
        /// Reads the victim's player data first, so player data must be present. The local hero's
        /// death asks MMOTeamDieManager whether the whole team is dead, answered through
        /// ShowMainHeroDeadBox.
        /// </summary>
        public void OnDead(ViewActor ctrl)
        {
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowMainHeroDeadBox);
            }
            else if (ctrl.attackStateEventData != null && ctrl.attackStateEventData.sourceHeroGUID == NetManager.Instance.playerID && ctrl.isPlayer)
            {
                // A kill message pops only when the victim is a player and the recorded attack
                // source matches the local player ID.
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("battle", "killEnemy"), ctrl.instHeroData.player.playerName));
            }
        }

        /// <summary>
        /// When every hero is dead, opens the reborn page with three localized option labels, the
        /// title, a description naming the enemy, a countdown of RebornCoolTime and
        /// MMOTeamDieManager's reborn callback. Otherwise it changes the MMO captain and continues
        /// in ChangeCallBack.
        /// </summary>
        public void ShowMainHeroDeadBox(bool isAlldie)
        {
            int leftWait = DragonTreasureManager.Instance.RebornCoolTime;
            string enemyName = SceneManager.Instance.m_battleView.GetEnemyName();
            if (isAlldie)
            {
                BoxManager.intance.CreatMmoHeroDiePage(
                    new string[3] { 
                        LanguageManager.Instance.GetText("battle","reborn_0"),
                        LanguageManager.Instance.GetText("battle","reborn_1"),
                        LanguageManager.Instance.GetText("battle","reborn_2")
                    },
                    LanguageManager.Instance.GetText("battle", "title"),
                    string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"), enemyName),
                    leftWait,
                    MMOTeamDieManager.Instance.OnRebornCallBack, 
                    true);
            }
            else
            {
                UserManager.Instance.ChangeMMOCaptainId(ChangeCallBack, null);
            }
        }

        private void ChangeCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only a zero error code closes the open pages, keeping the bottom ones.
            if (errorCode == 0)
            {
                UIPageManager.Instance.ClosePagesRetainBottom();
            }
        }

        /// <summary>
        /// Lets the view re-run the same all-dead check as OnDead when the main hero is already
        /// dead, for example on entering the scene.
        /// </summary>
        public void CheckMainHeroDead()
        {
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
            // Marks the battle result as decided by the server rather than locally.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        /// <summary>
        /// A word tip is shown only when the local player is its target or its source; a null actor
        /// or source just skips that test.
        /// </summary>
        public bool IsShowWordsTips(WordsTips evt)
        {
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
            // Looks up the initial camera by the room's scene ID together with the fixed
            // battle-type value 12; a missing entry is returned as is.
            DictInitialSceneCamer.Model sModel = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, 12);
            return sModel;
        }

        #endregion
    }

}
