/*
 * Implements the battle-view hooks that the shared battle view calls through
 * ViewBattleTypeInterface for break-through level battles. It picks the active camera, fills
 * monster head bars with boss and friend names and colors, and colors blood bars by side. Once the
 * scene has loaded, it tears down the old UI, opens the battle page, switches the view to Running
 * and points the follow camera at the player. At battle end it records the fight time and asks
 * BreakThroughManager to end a player-enemy or a monster battle; the current level type also
 * decides what data ShowResultPage hands to the result page. Dying monsters are thrown by a
 * ragdoll whose force comes from configuration.
 */
using UnityEngine;
using Battle;
using CysaVel.UI;
using CysaVel;
using Battle.Engine;

namespace Battle
{
    /// <summary>
    /// 闯关的ViewBattleType里的接口实现类
    /// </summary>
    public class ViewBreakThroughManager : ViewBattleTypeInterface
    {
        #region 相机部分

        /// <summary>
        /// 获得当前场景相机
        /// </summary>
        public Camera GetCurCamera()
        {
            // Only the common and plugin camera types are told apart; any other type falls back to
            // the scene camera, the same as the final return.
            if (SceneCameraMgr.Instance.cameraType == SceneCameraMgr.CameraType.Camera_Common)
            {
                return SceneCameraMgr.Instance.sceneCamera.camera;
            }
            else if (SceneCameraMgr.Instance.cameraType == SceneCameraMgr.CameraType.Camera_Plugin)
            {
                return SceneCameraMgr.Instance.pluginCamera.camera;
            }

            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        /// <summary>
        /// 获得当前场景相机旋转Y值
        /// </summary>
        public float GetCurCameraRotationY()
        {
            // Uses the same camera choice as GetCurCamera but returns its Y rotation; the 0 is
            // only a starting value, because every branch overwrites it.
            float rotattionY = 0;

            //摄像机
            if (SceneCameraMgr.Instance.cameraType == SceneCameraMgr.CameraType.Camera_Common)
            {
                rotattionY = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }
            else if (SceneCameraMgr.Instance.cameraType == SceneCameraMgr.CameraType.Camera_Plugin)
            {
                rotattionY = SceneCameraMgr.Instance.pluginCamera.GetRotationY();
            }
            else
            {
                rotattionY = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            }

            return rotattionY;
        }

        public void BattleResultCamera()
        {
            // Pulls the camera target back to local z = -4 only when a follow target exists, the
            // player won and the scene camera is present; after a loss the camera is left where it
            // is.
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
            {
                if (SceneManager.Instance.m_battleView.isWin && SceneCameraMgr.Instance.sceneCamera != null)
                {
                    SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -4);
                }
            }
        }

        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {
            // Every skill's camera track is handed straight to CamTrackAnimManager, with no
            // filtering here.
            CamTrackAnimManager.Instance.PlaySkillCamera(skillId, TargetActor);
        }

        public void SwitchUltraSkillCamera(bool active)
        {
            SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        public bool IsUltraSkill()
        {
            // Always true for this battle type, unlike the champions playback view, which returns
            // false so that the skill UI is shown.
            return true;
        }

        #endregion

        #region 血条相关
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Only monsters get a name and a color; other object types keep whatever the head bar
            // already shows.
            ObjType type = TargetActor.instHeroData.objType;
            if (type == ObjType.MONSTER)
            {
                //设置名字
                headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), 0, false);
                headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
            }
        }

        /// <summary>
        /// 血条显示文字
        /// </summary>
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            // Stays empty unless the monster has enemy data with a non-empty name and is either a
            // boss or has friend_type 2; both checks assign the same name, so either one is
            // enough.
            string str = string.Empty;
            ObjType type = TargetActor.instHeroData.objType;
            if (type == ObjType.MONSTER)
            {
                if (TargetActor.instHeroData.copyEnemyData != null && !string.IsNullOrEmpty(TargetActor.instHeroData.copyEnemyData.name))
                {
                    if (TargetActor.enemySubType == CopyEnemySubType.CopyBoss)
                    {
                        str = TargetActor.instHeroData.copyEnemyData.name;
                    }

                    if (TargetActor.instHeroData.copyEnemyData.friend_type == 2)
                    {
                        str = TargetActor.instHeroData.copyEnemyData.name;
                    }
                }
               
            }
            return str;
        }
        /// <summary>
        /// 血条显示字体颜色
        /// </summary>
        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            // Defaults to white. A boss turns red, and friend_type 2 then sets (238, 219, 127);
            // because that check runs second, its color wins when both hold.
            Color c = Color.white;
            ObjType type = TargetActor.instHeroData.objType;
            if (type == ObjType.MONSTER)
            {
               
                // Like GetHeadNameLab, this checks copyEnemyData for null before reading
                // friend_type.
                if (TargetActor.enemySubType == CopyEnemySubType.CopyBoss)
                {
                    c = Color.red;
                }
                if (TargetActor.instHeroData.copyEnemyData != null && TargetActor.instHeroData.copyEnemyData.friend_type == 2)
                {
                    c = new Color32(238, 219, 127 ,255);
                    
                }
            }
            return c;
        }

        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Turns the FengCe label off by passing false and empty values.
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
            // Team state, guild and ZuduiQizi labels are all blanked for this battle type.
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
            // Defenders stay RED; attackers are GREEN when the actor is the local player and BLUE
            // otherwise.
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
            // Only the player-enemy and monster level types open a result page; any other level
            // type shows nothing.
            switch(BreakThroughManager.Instance.CurInfo.CurLevel.Type)
            {
                case DictBreakThroughLevelTypeEnum.PlayerEnemyLevel:
                    {
                        // Both cases open the same challenge result page, and all setup is skipped
                        // when OpenPage gives no page.
                        UIPage fourHolesPage = UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesChallengeResultPage", string.Empty, true);
                        if (fourHolesPage)
                        {
                            UIFourHolesChallengeResultPage resultPage = fourHolesPage as UIFourHolesChallengeResultPage;
                            BreakThroughLevel_PlayerEnemy playerEnemyLevel = BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_PlayerEnemy;

                            // Finds the chosen enemy by matching its Uid against
                            // BattleInfo.SelectId. That index then selects the star info from
                            // PointStarInfos, so PlayerEnemys and PointStarInfos are expected to
                            // line up index by index.
                            int selectPlayerEnemyIndex = -1;
                            for (int index = 0; index < playerEnemyLevel.PlayerEnemys.Count; index++)
                            {
                                if (playerEnemyLevel.PlayerEnemys[index].Uid == BreakThroughManager.Instance.BattleInfo.SelectId)
                                {
                                    selectPlayerEnemyIndex = index;
                                    break;
                                }
                            }

                            if (BreakThroughManager.Instance.BattleInfo.IsWin)
                            {
                                resultPage.InitSucceedResult(playerEnemyLevel.PointStarInfos[selectPlayerEnemyIndex], BreakThroughManager.Instance.BattleInfo.Star);
                            }
                            else
                            {
                                // A loss shows the fail layout with no star data.
                                resultPage.InitFailResult();
                            }
                        }
                    }
                    break;
                case DictBreakThroughLevelTypeEnum.MonsterLevel:
                    {
                        UIPage fourHolesPage = UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesChallengeResultPage", string.Empty, true);
                        if (fourHolesPage)
                        {
                            UIFourHolesChallengeResultPage resultPage = fourHolesPage as UIFourHolesChallengeResultPage;
                            BreakThroughLevel_Monster monsterLevel = BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_Monster;
                            if (BreakThroughManager.Instance.BattleInfo.IsWin)
                            {
                                // For monster levels the star point index comes from the fight's
                                // cost time, which BattleFinish stores in
                                // BattleInfo.BattleCostTime.
                                resultPage.InitSucceedResult(monsterLevel.GetMonsterPointIndex(BreakThroughManager.Instance.BattleInfo.BattleCostTime), BreakThroughManager.Instance.BattleInfo.Star);
                            }
                            else
                            {
                                resultPage.InitFailResult();
                            }
                        }
                    }
                    break;
            }
            
        }
        public void LoadResource()
        {
            // Actors are created before the obstacle effects.
            LoadResouceFuben();
            //障碍物资源加载
            foreach (EngineObstacle item in SceneManager.Instance.m_roomData.obstacles)
            {
                // Loads one effect object for each obstacle in the room data.
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(item);
            }
        }
        private void LoadResouceFuben()
        {
            // The main hero is created first, then the remaining attackers in room order, then all
            // defenders. The second argument to AddRemoteCharactor is whether the hero's guid is
            // in the current attacker or defender guid list.
            ViewActor actor = null;
            foreach (EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(hero.guid));
                }
            }

            foreach (EngineHero hero in SceneManager.Instance.m_roomData.attacker)
            {
                // Skips the main hero so it is not added a second time.
                if (hero.guid == SceneManager.Instance.m_battleView.MainHeroGUID) continue;
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, SceneManager.Instance.m_battleEngine.roomData.currentAttacker.arrayGuids.Contains(hero.guid));
            }

            foreach (EngineHero hero in SceneManager.Instance.m_roomData.defender)
            {
                actor = SceneManager.Instance.m_battleView.AddRemoteCharactor(hero, SceneManager.Instance.m_battleEngine.roomData.currentDefencer.arrayGuids.Contains(hero.guid));
            }
        }

        public void Release()
        {
            // Each obstacle is destroyed through its own Destroy and by destroying its GameObject.
            // The dictionary is cleared only after the loop, because clearing it while enumerating
            // Values would throw.
            foreach (Obstacle obs in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                obs.Destroy();
                GameObject.Destroy(obs.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            DeadPhysics(m_viewActor);
        }

        private void DeadPhysics(ViewActor m_viewActor)
        {
            //怪死亡时候开启物理机制，主角不开
            if (m_viewActor.isMonster || m_viewActor.isBoss)
            {
                // Only monsters and bosses take the ragdoll path; every other actor just plays die
                // in the else branch.
                bool PhySuc = false;
                // Force, radius and lift start from strings on DisplayFps, and float.Parse throws
                // if any of them is not a number.
                float force = float.Parse(DisplayFps.force);
                float radius = float.Parse(DisplayFps.radius);
                float liftForce = float.Parse(DisplayFps.liftForce);

                DictHeroSkillRelease.Model currentRelease = null;
                if (m_viewActor.battleOnCastData != null)
                {
                    currentRelease = DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_viewActor.battleOnCastData.releaseId);
                }
                // When the configured force is zero or less and the release model for
                // battleOnCastData is found, force and lift come from that skill release instead;
                // radius always stays the DisplayFps value.
                if (currentRelease != null && force <= 0)
                {
                    force = (float)currentRelease.forcePhyDie;
                    liftForce = (float)currentRelease.liftForce;
                }

                //这里是为了采样压缩动动作时间调长一点
                AnimationState state = m_viewActor.actorModel.GetAnimState("ftd_1_1");
                if (null != state)
                {
                    // Starts ftd_1_1 at a fraction of its length taken from GetSampleAnimRatio and
                    // samples that pose before the ragdoll takes over. For example, a force of 100
                    // starts the clip halfway.
                    state.time = state.length * GetSampleAnimRatio(force);
                    m_viewActor.actorModel.Play("ftd_1_1", WrapMode.Once, false, 0);
                    m_viewActor.actorModel.Sample();
                }

                // With no LastAttacker, Vector3.zero is passed as the attacker position for the
                // ragdoll push.
                Vector3 attckerV3 = Vector3.zero;
                if (m_viewActor.instHeroData.LastAttacker != null)
                {
                    attckerV3 = m_viewActor.instHeroData.LastAttacker.LocalPosition;
                }
                if (m_viewActor.actorPhysics != null)
                {
                    PhySuc = m_viewActor.actorPhysics.FlyRagdoll(force, attckerV3, radius, liftForce);
                }
                //处理由于死亡动作不在apb上的导致物理曲线播放不完就会直接停止在当前帧
                if (!PhySuc)
                {
                    // Plays die when there is no actorPhysics or FlyRagdoll returns false, so the
                    // actor still shows a death.
                    m_viewActor.actorModel.Play("die", WrapMode.Once, true);
                }
            }
            else
            {
                m_viewActor.actorModel.Play("die", WrapMode.Once, true);
            }
           
        }

        /// <summary>
        /// 计算死亡动作采样比例
        /// </summary>
        /// <param name="force">死亡击飞力</param>
        /// <returns></returns>
        private float GetSampleAnimRatio(float force)
        {
            // Maps force to a starting point in the death clip. At or below 50 the ratio is 0.5,
            // at or above 150 it is 1, and in between it is (force - 50) / 100; so 80 gives 0.3
            // and 120 gives 0.7.
            float sampleRatio = 0;
            float defaultForce = 50;//默认击飞力
            float sampleForce = 150;//采样死亡动作到力度
            if (force <= defaultForce)//实际死亡死亡击飞力度小于或等于默认击飞力
            {
                sampleRatio = 0.5f;
            }
            else if (force >= sampleForce)//实际死亡死亡击飞力度大于或等于采样击飞力度
            {
                sampleRatio = 1;
            }
            else
            {
                sampleRatio = (force - defaultForce) / (sampleForce - defaultForce);
                if (sampleRatio > 1)
                {
                    sampleRatio = 1;
                }
            }

            return sampleRatio;
        }

        /// <summary>
        /// 死亡隐藏角色
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            // Every dead actor is hidden in this battle type.
            return true;
        }

        public void BattleFinish( Battle_LogicToSence_PVEBattleOver aEvt)
        {
            //显示战斗结算UI
            UIBattlePage.ToNoticeUIBattleIsOver(true);

            // Stores the engine's fight time before sending the end request; for monster levels
            // ShowResultPage turns this value into the star point index.
            BreakThroughManager.Instance.BattleInfo.BattleCostTime = SceneManager.Instance.m_battleEngine.GetFightCostTime();

            // IsBattlePlayer picks which end request is sent; both requests pass the attacker's
            // win flag and null for the last two arguments.
            if (BreakThroughManager.Instance.BattleInfo.IsBattlePlayer)
            {
                BreakThroughManager.Instance.RequestEndPlayerEnemyBattle(aEvt.attackWin, null, null);
            }
            else
            {
                BreakThroughManager.Instance.RequestEndMonsterBattle(aEvt.attackWin, null, null);
            }        
        }

        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            // No order chaining here: the circle target is the given position, and isNextOrder is
            // always false.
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
            // The old UI is torn down and UIBattlePage opened before the view state and camera
            // change.
            this.OnDestoryUIOpenTargetPage();

            SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);

            // Camera setup runs in this order: common camera type, the player object as both the
            // view's target and the camera's follow target, then start rotation, start position
            // and the Normal state. SceneResourceLoadDoneEvent is sent only after all of it.
            SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
            SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
            SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
            SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);

            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
        }

        private void OnDestoryUIOpenTargetPage()
        {
            // Clears the children under WordTipStaticAnthor before the rest of the UI is
            // destroyed.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            // 销毁UI
            UIManager.Instance.DestoryUI();

            // 挑战战斗，进入BattlePage
            UIPageManager.Instance.OpenPage("UIBattlePage", string.Empty, true); 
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

            // Attacking players get victory when isWin is true and fail otherwise, and defending
            // players get the reverse. Monsters are treated like defenders, and any other object
            // type returns an empty name.
            if (m_viewActor.instHeroData.objType == Battle.Engine.ObjType.PLAYER)
            {
                if (m_viewActor.IsAttacker)
                {
                    animalName = (m_viewActor.manager.isWin) ? "victory" : "fail";
                }
                else
                {
                    animalName = (m_viewActor.manager.isWin) ? "fail" : "victory";
                }
            }
            else if (m_viewActor.instHeroData.objType == Battle.Engine.ObjType.MONSTER)
            {
                animalName = (m_viewActor.manager.isWin) ? "fail" : "victory";
            }

            return animalName;
        }

        public void SetServerResult()
        {
            // Marks the result as coming from the server and all actions as over.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
        }


        public void OnSCEnterScene(object data)
        {
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            // Obstacles are not shown or hidden by distance in this battle type.
            return false;
        }

        public bool IsShowWordsTips(WordsTips evt)
        {
            // Every words tip is shown.
            bool isCanShow = true;

            return isCanShow;
        }

        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // The initial camera data is looked up by the current level number together with a
            // fixed battle type value of 4.
            DictInitialSceneCamer.Model initialData = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(BreakThroughManager.Instance.CurInfo.CurLevel.Level, 
                4);
            return initialData;
        }
    }
}
