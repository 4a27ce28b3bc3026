/*
 * Supplies the battle-view behaviour for one battle type behind ViewBattleTypeInterface: camera
 * access, head-bar names and colours, health-bar colours, actor and obstacle loading, scene-entry
 * flow and death handling. Almost every method reads or writes shared singletons, mainly
 * SceneManager.Instance.m_battleView, m_roomData and SceneCameraMgr.Instance, so the class keeps
 * almost no state of its own. The expected order is LoadResource to spawn actors and obstacles,
 * then OnSceneLoadFinished once the scene is ready, then OnSCEnterScene to move the view FSM from
 * Loading to Running. Release destroys the obstacles afterwards. The one private field,
 * m_selfDead, lets OnDead move the camera to survivors after the local player has died.
 */
namespace Battle
{
    using UnityEngine;

    using Battle.Engine;
    using CysaVel;
    using CysaVel.UI;
    public class ViewTeamFubenManager : ViewBattleTypeInterface
    {
        /// <summary>
        /// Set to true the first time OnDead sees the local player's actor die. Nothing in this
        /// class resets it, so from then on every death of a listed actor retargets the camera.
        /// Each new instance starts at false.
        /// </summary>
        private bool m_selfDead = false;
        /// <summary>
        /// 获取摄像机
        /// </summary>
        /// <returns></returns>
        public Camera GetCurCamera()
        {
            // The camera is fetched through the singleton on every call instead of being cached.
            // This requires SceneCameraMgr.Instance.sceneCamera to be assigned already, because
            // member access on a null sceneCamera throws.
            return CysaVel.SceneCameraMgr.Instance.sceneCamera.camera;
        }
        
        public float GetCurCameraRotationY()
        {
            // The Y rotation is read live from the scene camera, so it reflects any turning done
            // by other code since the last call.
            float _y = CysaVel.SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return _y;
        }

        /// <summary>
        /// 战斗胜利摄像机相关
        /// </summary>
        public void BattleResultCamera()
        {
            // All three checks must hold: a camera target actor exists, the battle was won, and a
            // scene camera exists. On a loss, or when there is no target, the camera offset is
            // left as it is.
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null&&SceneManager.Instance.m_battleView.isWin && CysaVel.SceneCameraMgr.Instance.sceneCamera != null)
            {
                //large map
                CysaVel.SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -4);
            }
        }

        /// <summary>
        /// 需要检查播放技能摄像机的技能
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="TargetActor"></param>
        public void CheckPlaySkillCamera(int skillId,ViewActor TargetActor)
        {
        }

        /// <summary>
        /// 启用关闭必杀时的摄像机
        /// </summary>
        /// <param name="active"></param>
        public void SwitchUltraSkillCamera(bool active)
        {
            // Passes straight through to the scene camera. No ultimate-skill logic runs in this
            // mode, because IsUltraSkill always returns false.
            CysaVel.SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        /// <summary>
        /// 是否播放必杀
        /// </summary>
        /// <returns></returns>
        public bool IsUltraSkill()
        {
            // Ultimate-skill playback is always off for this battle type.
            return false;
        }

        /// <summary>
        /// 设置人物名字
        /// </summary>
        /// <param name="headInfoBar"></param>
        /// <param name="TargetActor"></param>
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Only PLAYER and NPC actors get a name and colour from this method. MONSTER and any
            // other type fall through the switch, and the head bar is not touched.
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    //名字Lab
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, false);
                    //名字颜色
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
                case ObjType.NPC:
                    // NPCs have no vip value, so 0 is passed where players pass player.vip. The
                    // trailing false is the same as in the player case.
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), 0, false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;                            
            }
        }
        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="TargetActor"></param>
        /// <returns></returns>
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            // Starts empty, so an unhandled object type or a player with an empty name produces an
            // empty label.
            string _showName = string.Empty;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    // A player's label is the name followed by the country suffix from
                    // ViewTools.GetCountry. When IsTeamDeadToSword is set, the localized
                    // "wanjiazhongming" text is placed between the name and the country.
                    if (string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName) == false)
                    {
                        _showName = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                        if (TargetActor.IsTeamDeadToSword)
                        {
                            _showName = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming") + ViewTools.GetCountry(TargetActor);
                        }
                    }
                    break;
                case ObjType.NPC:
                    // NPC names come from a lookup by sceneNpcID, not from playerName.
                    _showName = ViewTools.GetNpcName(TargetActor.instHeroData.player.sceneNpcID);
                    break;
                case ObjType.MONSTER:
                    // A monster label needs copyEnemyData with a non-empty name. Without it the
                    // label stays empty.
                    if (TargetActor.instHeroData.copyEnemyData != null && string.IsNullOrEmpty(TargetActor.instHeroData.copyEnemyData.name) == false)
                    {
                        // The Monster and CopyBoss subtypes both build the label as the enemy name
                        // plus the "sceneEnemylevel" text formatted with player.level, for example
                        // 30 for a level 30 enemy. Any other subtype keeps the empty label.
                        if (TargetActor.instHeroData.copyenemyType == CopyEnemySubType.Monster)
                        {
                            _showName = TargetActor.instHeroData.copyEnemyData.name + string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level);
                        }
                        if (TargetActor.instHeroData.copyenemyType == CopyEnemySubType.CopyBoss)
                        {
                            _showName = TargetActor.instHeroData.copyEnemyData.name + string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level);
                        }
                    }
                    break;
            }
            return _showName;
        }

        /// <summary>
        /// 获取Head颜色
        /// </summary>
        /// <returns></returns>
        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            // White is the fallback for object types without a case below. It is also used for
            // monsters whose sceneEnemyType is not SceneBoss, None or Truck.
            Color _color = Color.white;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    // The local player and lone-ranger players share the colour 238,219,127.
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
                            // Other players start at 235,97,97. They switch to 126,200,235 only
                            // when their logicCampType equals the camp of the local PlayerObjCtrl.
                            _color = new Color32(235, 97, 97, 255);
                            if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                            {
                                _color = new Color32(126, 200, 235, 255);
                            }
                        }
                    }
                    break;
                case ObjType.NPC:
                    _color = new Color32(255, 147, 75, 255);
                    break;
                case ObjType.MONSTER:
                    // Monster colour also depends on camp. For the SceneBoss, None and Truck
                    // subtypes, the same camp as the local player gives 126,200,235 and a
                    // different camp gives 235,97,97.
                    if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                    {
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.None || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                            _color = new Color32(126, 200, 235, 255);
                    }
                    else
                    {
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.None || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                            _color = new Color32(235, 97, 97, 255);

                        // This check runs after the one above and overwrites it, so an enemy-camp
                        // SceneBoss ends up as 255,253,110 instead of 235,97,97.
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss)
                            _color = new Color32(255, 253, 110, 255);
                    }
                    break;
            }
            return _color;
        }

        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Only players get a title. The chengHao name, level, picture and icon are passed to
            // UITitleManager, together with whether the actor is the local one.
            ObjType _objType = TargetActor.instHeroData.objType;
            if (_objType != ObjType.PLAYER)
                return;
            CysaVel.UITitleManager.Instance.SetTitleType(headInfoBar, TargetActor.instHeroData.player.chengHaoName, TargetActor.instHeroData.player.chengHaoLevel, TargetActor.instHeroData.player.chengHaoPic, TargetActor.instHeroData.player.chengHaoIcon, TargetActor.isLocalPlayer);
        }

        public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {

        }

        public void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            // In this mode the team state text, guild label and team flag are always cleared,
            // using empty strings and false, false.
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
        /// 获取血量颜色
        /// </summary>
        /// <param name="actor"></param>
        /// <returns></returns>
        public BloodColor GetBloodColor(ViewActor actor)
        {
            // RED is the default and covers every actor that is neither an attacker nor in the
            // local team.
            BloodColor bloodColor = BloodColor.RED;

            // Attackers and team members count as friendly: the local player gets GREEN and every
            // other friendly actor gets BLUE. For example, a teammate who is not an attacker and
            // not local gets BLUE. IsInMyTeam is only evaluated when IsAttacker is false.
            if (actor.IsAttacker || TeamManager.Instance.IsInMyTeam(actor.instHeroData.player.playerID))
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

        /// <summary>
        /// 显示结算界面
        /// </summary>
        public void ShowResultPage()
        {
        }

        /// <summary>
        /// 载入部分美术资源
        /// </summary>
        public void LoadResource()
        {         
            // Characters are added first, then an effect object is loaded for each entry in
            // m_roomData.obstacles.
            LoadResourceCountry();
            
            foreach (var item in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(item);
            }
        }
        /// <summary>
        /// 载入国家资源
        /// </summary>
        public void LoadResourceCountry()
        {
            ViewActor remoteActor = null;
            //自己
            foreach (var item in SceneManager.Instance.m_roomData.attacker)
            {
                //显示
                if (item.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    // The first pass over attacker adds only the actor whose guid equals
                    // MainHeroGUID, so the main hero is created before any other character.
                    remoteActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(item, true);
                }

            }
            //其他人
            foreach (var item in SceneManager.Instance.m_roomData.attacker)
            {
                // The second pass skips the main hero so it is not added again, and then adds
                // every other attacker.
                if (item.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    continue;
                }
                //显示
                remoteActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(item, true);
            }
            // Defenders are added last, with the same true flag as the attackers.
            foreach (var item in SceneManager.Instance.m_roomData.defender)
            {             //显示
                remoteActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(item, true);
            }          
        }

        public void Release()
        {
            // Each obstacle runs its own Destroy before its GameObject is destroyed. The
            // dictionary is cleared only after the loop, because removing entries while
            // enumerating Values would throw.
            foreach (var item in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                item.Destroy();
                Object.Destroy(item.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        /// <summary>
        /// 死亡状态
        /// </summary>
        /// <param name="viewActor"></param>
        public void DeadState(ViewActor viewActor)
        {
            //死亡的状态
            viewActor.actorModel.Play("die", WrapMode.Once, true, 0);
        }

        public bool IsDeadHide(ViewActor viewActor)
        {
            // Dead actors stay visible in this mode. DeadState plays the one-shot "die" animation
            // on them instead.
            return false;
        }

        /// <summary>
        /// 战斗胜利结束
        /// </summary>
        /// <param name="aEvt"></param>
        public void BattleFinish(CysaVel.Battle_LogicToSence_PVEBattleOver aEvt)
        {
        }

        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            // When no enemy is being attacked, the circle targets the battle engine's next order
            // position and isNextOrder is true. Otherwise it targets that enemy's current
            // transform position and isNextOrder is false.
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
            // The sign light circle is always shown for this battle type.
            return true;
        }

        public void OnSceneLoadFinished()
        {
            //更新主角
            CysaVel.MiniMapMgr.Inst.SetTargetPlayer(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject);
            // After the minimap is retargeted, the player controller is registered with AddSECTR
            // and the scene-load-done event goes out. The team dungeon begin request for
            // currentTeamID is sent last.
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            CysaVel.SceneEventManager.SendEvent(new CysaVel.SceneResourceLoadDoneEvent());
            SceneManager.Instance.SendCSTeamFubenBegin(SceneManager.Instance.currentTeamID);
        }

        public void OnSCEnterScene(object data)
        {
            // Camera setup, the UI swap and the FSM switch run only while the view is still in
            // Loading. A later enter-scene message, after the view is Running, does not reset the
            // camera or reopen the page.
            if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == ViewState.Loading)
            {
                // The camera is switched to the common type and set to follow PlayerObjCtrl before
                // the start rotation, start position and Normal state are applied.
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);

                // The UI is replaced before the FSM moves to Running.
                OnDestoryUIOpenTargetPage();

                //go to playing
                SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            }
            //如果是组队副本，并且自来队长或者自动跟随状态，默认切换到自动战斗模式
            if ((TeamManager.Instance.IsMyselfLeader() ||TeamManager.Instance.IsFollowing))
            {
                // Auto battle is switched on when the local player leads the team or is following.
                // This check runs on every call, not only on the call that leaves Loading.
                AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            }
        }
        private void OnDestoryUIOpenTargetPage()
        {
            // Clears the children of WordTipStaticAnthor, destroys the current UI through
            // UIManager, then opens UIBattlePage and gets the drop-item page from BoxManager.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            //to UIPage:open UIBattlePage
            UIManager.Instance.DestoryUI();
            UIPageManager.Instance.OpenPage("UIBattlePage", string.Empty, true);
            BoxManager.intance.GetDropItemPage();
        }

        /// <summary>
        /// 角色跑动的特殊处理
        /// </summary>
        /// <param name="m_viewActor"></param>
        public void OnActorRun(ViewActor m_viewActor)
        {

        }

        /// <summary>
        /// 相机追踪最后幸存的小弟
        /// </summary>
        private void CameraFollowSurvivor()
        {
            // Each living actor in Players overwrites cameraTargetActor in turn, so the camera
            // ends on the last living actor in enumeration order. The "targetdie" message box is
            // created once for each living actor. When no actor is alive, the target is not
            // changed.
            foreach (var actor in SceneManager.Instance.m_battleView.Players.Values)
            {
                if (!actor.IsDead)
                {
                    SceneManager.Instance.m_battleView.cameraTargetActor = actor;
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "targetdie"));
                }
            }
        }

        public void OnDead(ViewActor ctrl)
        {
            // Deaths of actors whose guid is not a key in Players are ignored.
            if (!SceneManager.Instance.m_battleView.Players.ContainsKey(ctrl.instHeroData.guid))
            {
                return;
            }
            // Before the local player dies, the deaths of others do nothing. The local player's
            // death sets m_selfDead and retargets the camera, and every later death retargets it
            // again.
            if (!m_selfDead)
            {
                if (ctrl.instHeroData.player.playerID == CysaVel.NetManager.Instance.playerID)
                {
                    m_selfDead = true;
                    CameraFollowSurvivor();
                }
            }
            else
            {
                CameraFollowSurvivor();
            }
        }

        public void CheckMainHeroDead()
        {

        }


        public string GetResultAni(ViewActor m_viewActor)
        {
            // No result animation is used here, so an empty string is returned.
            return string.Empty;
        }

        public void SetServerResult()
        {
            // The three finish flags are set together: the result is marked as decided by the
            // server, and all actor animations and actions are marked as finished.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
        }

		public bool IsUpdateObstacleShowByDistance ()
		{
            // Obstacles are not shown or hidden by distance in this mode.
            return false;
		}

        public bool IsShowWordsTips(WordsTips evt)
        {
            // A word tip is shown only when the local player is its target actor or its source
            // actor, so tips between other actors are hidden. A null actor field just fails its
            // check.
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
            // The initial camera model is looked up by the room's copyId together with the
            // TeamFuben battle type id.
            var _model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.copyId, (int)DictBattleTypeEnum.TeamFuben);
            return _model;
        }

    }
}
