/*
 * Supplies world-boss battle behaviour to the shared battle view through ViewBattleTypeInterface.
 * It covers camera access, head-bar labels and colours, health-bar colours, loading and releasing
 * heroes and obstacles, and death and result handling. Loading runs from LoadingState.Send to
 * OnSceneLoadFinished, which sends the enter request. OnSCEnterScene then sets up the follow
 * camera and battle page and switches the view state machine to Running, whose Enter calls
 * CheckMainHeroDead. Many members return fixed answers for this mode, such as no ultra skill, dead
 * actors always hidden and no result animation.
 */
namespace Battle
{
	using UnityEngine;
	using Battle.Engine;
	using Battle.ViewController;
	using CysaVel;
	using CysaVel.UI;

	public class ViewWorldBossManager : ViewBattleTypeInterface
	{
	    public ViewWorldBossManager()
        {
	   }

        public Camera GetCurCamera()
        {
            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        public float GetCurCameraRotationY()
        {
            float rotationY = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return rotationY;
        }

        /// <summary>
        /// Moves the camera only when a camera target exists, the battle is won and the scene
        /// camera exists; otherwise the camera is left as it is.
        /// </summary>
        public void BattleResultCamera()
        {
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.isWin  && SceneCameraMgr.Instance.sceneCamera != null)
            {
                //正对着boss
                SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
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
            return false;
        }

	    public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
	    {
            headInfoBar.SetTitleAndOfficeInfo(actor);
	    }

        /// <summary>
        /// Team title, guild label and team flag are all cleared for this mode, and SetFengCeLab
        /// below hides its marker too.
        /// </summary>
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
        /// Players get their VIP level on the name label, while monsters and NPCs get 0; any other
        /// object type leaves both label and colour unchanged.
        /// </summary>
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, false);//玩家名字和vip
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
                case ObjType.MONSTER:
                case ObjType.NPC:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), 0, false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Returns empty when no rule applies, for example a player without a name, or a monster
        /// that is not a named world boss.
        /// </summary>
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            string nameStr = string.Empty;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                    {
                        if (!TargetActor.IsDead)
                        {
                            nameStr = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                        }
                        else
                        {
                            // A dead player's name gets an extra localized text inserted between
                            // the name and the country suffix.
                            nameStr = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming") + ViewTools.GetCountry(TargetActor);
                        }
                    }
                    break;
                case ObjType.NPC:
                    nameStr = ViewTools.GetNpcName(TargetActor.instHeroData.player.sceneNpcID);
                    break;
                case ObjType.MONSTER:
                    // The player level is inserted into the localized sceneEnemylevel format
                    // string, and the result is appended to the boss name.
                    if (TargetActor.instHeroData.sceneEnemyData != null && !string.IsNullOrEmpty(TargetActor.instHeroData.sceneEnemyData.name)
                        && TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.WolrdBoss)
                    {
                        nameStr = TargetActor.instHeroData.sceneEnemyData.name +
                                  string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level);
                    }
                    break;
                default:
                    break;
            }
            return nameStr;

        }

        /// <summary>
        /// Starts from white, which stays for other object types and for monsters whose subtype is
        /// not SceneBoss, None or Truck, such as WolrdBoss.
        /// </summary>
        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            Color color = Color.white;

            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    if (TargetActor.isLocalPlayer) //自己
                    {
                        color = new Color32(238, 219, 127, 255);
                    }
                    else
                    {
                        // The teammate check runs afterwards and overrides the camp colour: a
                        // remote RedCamp player in the main player's camp ends up blue, not the
                        // default colour.
                        if (TargetActor.instHeroData.logicCampType == CampType.RedCamp) //默认别人的是橙色
                            color = new Color32(238, 219, 127, 255);
                        else
                            color = new Color32(235, 97, 97, 255);//玩家红色

                        //若是自己的队友，将名字变为蓝色
                        if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                            color = new Color32(126, 200, 235, 255);//好友蓝色
                    }
                    break;
                case ObjType.NPC:
                    color = new Color32(255, 147, 75, 255);//NPC橙色
                    break;
                case ObjType.MONSTER:
                    // For the SceneBoss and None subtypes, monsters in the main player's camp are
                    // blue and all others are red.
                    if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.None)
                    {
                        if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                            color = new Color32(126, 200, 235, 255);
                        else
                            color = new Color32(235, 97, 97, 255);
                    }
                    if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                    {
                        color = new Color32(126, 200, 235, 255);//敌方运镖车，蓝色，
                    }
                    break;
                default:
                    break;

            }

            return color;
        }
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
	    {
            headInfoBar.SetFengCeLab(false, string.Empty,0, string.Empty, string.Empty,false); //不显示封测标志
	    }

	    /// <summary>
	    /// Attackers get GREEN for the local player and BLUE for others; every actor that is not an
	    /// attacker stays RED.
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

	    /// <summary>
	    /// Opens the result page and fills it from the WorldBossResult held by WorldBossManager.
	    /// </summary>
	    public void ShowResultPage()
        {
            UIWorldBossResultPage page = UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossResultPage", string.Empty, true) as UIWorldBossResultPage;
            page.Init(WorldBossManager.Instance.WorldBossResult);
	    }

        public void LoadResource()
        {
            LoadResourceArea();
            // Obstacle effects are loaded only when WorldBossManager reports IsWaitBattle.
            if (WorldBossManager.Instance.IsWaitBattle)
            {
                foreach (EngineObstacle item in SceneManager.Instance.m_roomData.obstacles)
                {
                    SceneManager.Instance.m_battleView.LoadObstacleEffectObj(item);
                }
            }
        }

        /// <summary>
        /// Adds all attackers and defenders from the room data to the battle view, with the main
        /// hero added before any other attacker.
        /// </summary>
        private void LoadResourceArea()
        {
            #region 己方玩家
            foreach (EngineHero engineHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (engineHero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    SceneManager.Instance.m_battleView.AddRemoteCharactor(engineHero, true);
                }
            }
            // This second pass skips the main hero so that it is not added twice.
            foreach (EngineHero engineHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (engineHero.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    continue;
                }
                SceneManager.Instance.m_battleView.AddRemoteCharactor(engineHero, true);
            }
            #endregion

            #region 敌方玩家
            foreach (EngineHero engineHero in SceneManager.Instance.m_roomData.defender)
            {
                SceneManager.Instance.m_battleView.AddRemoteCharactor(engineHero, true);
            }
            #endregion
        }

        /// <summary>
        /// Each obstacle is torn down through its own Destroy and then its GameObject. The
        /// collection is cleared once after the loop, not while its values are being enumerated.
        /// </summary>
        public void Release()
        {
            foreach (Obstacle item in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                item.Destroy();
                GameObject.Destroy(item.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            m_viewActor.actorModel.Play("die", WrapMode.Once, true, 0f);
        }

        /// <summary>
        /// Dead actors are always reported as hidden in this mode.
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }

        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {
        }

        /// <summary>
        /// Leaves the circle at the given position and never advances to a next order.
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
        /// Called once the scene's actors have loaded. It points the minimap and SECTR at the main
        /// player and announces that resources are loaded. It then sends the enter request, whose
        /// reply is handled by OnSCEnterScene.
        /// </summary>
        public void OnSceneLoadFinished()
        {
            MiniMapMgr.Inst.SetTargetPlayer(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject);
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
            SceneManager.Instance.SendCSEnterWorldBoss();
        }

        public void OnSCEnterScene(object data)
        {
            // Acts only while the view is still Loading, so a reply that arrives during Running or
            // Exit does not reset the camera or reopen the battle page.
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
        }
        /// <summary>
        /// Clears the word-tip anchor and tears down the existing UI, then opens the battle page
        /// that ExitState.Enter later closes.
        /// </summary>
        private void OnDestoryUIOpenTargetPage()
        {
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            UIManager.Instance.DestoryUI(); //declare: this function must call before any UIPageManager.Instance.OpenPage, or clear bag
            UIPageManager.Instance.OpenPage("UIBattlePage", string.Empty, true);
        }

        public void OnActorRun(ViewActor m_viewActor)
        {

        }

        public string GetResultAni(ViewActor m_viewActor)
        {
            return string.Empty;
        }

	    /// <summary>
	    /// Marks the result as given by the server and sets both finish flags, including
	    /// IsAllActroPlayAni, which ExitState otherwise sets itself.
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

        /// <summary>
        /// Called from RunningState.Enter, so a main hero that is already dead when Running starts
        /// gets the same callback that OnDead would give.
        /// </summary>
        public void CheckMainHeroDead()
        {

            if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null && SceneManager.Instance.m_battleView.PlayerObjCtrl.IsDead)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowPlayerDiePage);
            }
        }

        /// <summary>
        /// Reacts only to the actor whose player ID matches the local network player;
        /// MMOTeamDieManager then reports to ShowPlayerDiePage whether all heroes are dead.
        /// </summary>
        public void OnDead(ViewActor ctrl)
        {
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowPlayerDiePage);
            }
        }

        /// <summary>
        /// The isall result from that check is passed straight to the reborn page's Init.
        /// </summary>
        private void ShowPlayerDiePage(bool isall)
        {
            WordBossRebornPage page = UIPageManager.Instance.OpenPage("WorldBoss/WordBossRebornPage", string.Empty, true) as WordBossRebornPage;
            page.Init(isall);
        }

	    /// <summary>
	    /// True only for tips whose target or source is the local player; a null event, or one with
	    /// neither, gives false. Because &amp;&amp; binds tighter than ||, the condition reads as
	    /// either actor check.
	    /// </summary>
	    public bool IsShowWordsTips(WordsTips evt)
        {
            bool b = false;
            if (evt != null)
            {
                if ((evt.actor != null && evt.actor.isLocalPlayer)
                    || evt.sourceactor != null && evt.sourceactor.isLocalPlayer)
                    b = true;
            }
            return b;
        }

        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            // The second argument is a fixed battle-type value for this mode, used together with
            // the room's scene ID.
            DictInitialSceneCamer.Model model = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, 7);
            return model;
        }
    }
}
