/*
 * Implements the per-mode battle hooks for one scene mode, keeping no state of its own and working
 * through singletons: SceneManager.Instance (room data, battle view, finish manager),
 * SceneCameraMgr and MMOTeamDieManager. LoadResource spawns the room's attackers, defenders and
 * obstacle effects, and Release destroys the obstacles again. OnSceneLoadFinished points the
 * minimap and AddSECTR at the player controller, raises SceneResourceLoadDoneEvent and sends the
 * enter request. OnSCEnterScene acts only while the view FSM is in Loading: it sets up the follow
 * camera, replaces the UI with UIBattlePage and moves the FSM to Running. The head-bar hooks fill
 * or blank HeadInfo3D labels, and the death hooks route the local player's death through
 * MMOTeamDieManager to a die page.
 */
using UnityEngine;
using CysaVel;
using Battle.Engine;
using CysaVel.PB;

namespace Battle
{
    /// <summary>
    /// Every hook reads or writes the shared singletons directly, so any instance behaves the same
    /// as any other.
    /// </summary>
    public class ViewQieCuoManager : ViewBattleTypeInterface
    {
		
		public ViewQieCuoManager()
		{
		}
		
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
            // Only the title is filled from the actor; the team, guild and flag hooks below blank
            // their labels for every actor, whatever actor is passed.
            headInfoBar.SetTitleAndOfficeInfo(actor);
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

        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            // Only PLAYER, MONSTER and NPC set a name; any other objType leaves the bar's name
            // label as it was. Players pass their vip value, while monsters and NPCs pass 0.
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
                case ObjType.MONSTER:
                case ObjType.NPC:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), 0, false);
                    headInfoBar.SetNameLabColor(GetHeadNameColor(TargetActor));
                    break;
            }
        }

        private string GetHeadNameLab(ViewActor TargetActor)
        {
            // Stays empty for every case not matched below, e.g. a player with an empty playerName
            // or a monster whose sub type is not WolrdBoss.
            string s = string.Empty;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                    {
                        // A dead player keeps the name but gets the localized "wanjiazhongming"
                        // text appended after it.
                        if (!TargetActor.IsDead)
                        {
                            s = TargetActor.instHeroData.player.playerName;
                        }
                        else
                        {
                            s = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming");
                        }
                    }

                    break;
                case ObjType.NPC:
                    // NPC names come from ViewTools by the sceneNpcID stored on the player data,
                    // not from playerName.
                    s = ViewTools.GetNpcName(TargetActor.instHeroData.player.sceneNpcID);
                    break;
                case ObjType.MONSTER:
                    // A monster is named only when it has sceneEnemyData with a non-empty name and
                    // is a WolrdBoss; the localized "sceneEnemylevel" format, filled with
                    // player.level, is appended to that name.
                    if (TargetActor.instHeroData.sceneEnemyData != null && !string.IsNullOrEmpty(TargetActor.instHeroData.sceneEnemyData.name) && TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.WolrdBoss)
                    {
						s = TargetActor.instHeroData.sceneEnemyData.name + string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level);
                    }
                    break;
            }
            return s;
        }

        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            // White is the fallback, kept for ordinary monsters that are not SceneBoss,
            // MonsterBoss or Truck, and for any unmatched objType.
            Color _color = Color.white;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    // Compares camps with the local player's controller, so PlayerObjCtrl must
                    // already exist when a player's name is coloured.
                    if(SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType == TargetActor.instHeroData.logicCampType) //和主角同阵营
                    {
                        _color = new Color32(238, 219, 127, 255);
                    }
                    else //主角的敌人
                    {
                        _color = new Color32(235, 97, 97, 255);
                    }
                    break;
                case ObjType.NPC:
                    _color = new Color32(255, 147, 75, 255);
                    break;
                case ObjType.MONSTER:
                    // Boss monsters take the same-camp or the enemy colour depending on camp,
                    // while a Truck takes the same-camp colour whatever its camp.
                    if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.MonsterBoss)
                    {
                        if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType) //和主角同阵营
                        {
                            _color = new Color32(126, 200, 235, 255);
                        }
                        else //主角的敌人
                        {
                            _color = new Color32(235, 97, 97, 255);
                        }
                    }
                    if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck )
                    {
                            _color = new Color32(126, 200, 235, 255);
                    }
                    break;
            }
            return _color;
        }
        
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            headInfoBar.SetFengCeLab(false,string.Empty,0,string.Empty,string.Empty, false);
        }

        public BloodColor GetBloodColor(ViewActor actor)
        {
            BloodColor type = BloodColor.RED;
            // Attackers show GREEN for the local player and BLUE for anyone else; every defender
            // shows RED, including the local player if it sits on the defender side.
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
            // No result page is opened here; the result step asks SceneManager to return to the
            // MMO scene.
            SceneManager.Instance.RequestBackToMmoSceneFromQieCuo(true);
        }

        public void LoadResource()
        {
            // Characters are spawned before the obstacle effects, one effect per obstacle in the
            // room data.
            LoadResourceArea();

            foreach (EngineObstacle eo in SceneManager.Instance.m_roomData.obstacles)
            {
                SceneManager.Instance.m_battleView.LoadObstacleEffectObj(eo);
            }
        }

        /// <summary>
        /// 地区的战斗场景加载
        /// </summary>
        private void LoadResourceArea()
        {
            ViewActor va;
            // The first pass adds only the main hero, so it is created before any other attacker;
            // the second pass skips it so it is not added twice. If no attacker matches
            // MainHeroGUID, only the other attackers are added.
            foreach (EngineHero eh in SceneManager.Instance.m_roomData.attacker)
            {
                if (eh.guid == SceneManager.Instance.m_battleView.MainHeroGUID) 
                    va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh, true);
            }
            foreach (EngineHero eh1 in SceneManager.Instance.m_roomData.attacker)
            {
                if (eh1.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                    continue;
                else
                    va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh1, true);
            }

            // Defenders are added with no GUID check.
            foreach (EngineHero eh in SceneManager.Instance.m_roomData.defender)
            {
               
                va = SceneManager.Instance.m_battleView.AddRemoteCharactor(eh, true);
              
            }

        }

        public void Release()
        {
            // Each obstacle's own Destroy runs before its GameObject is destroyed. The dictionary
            // is cleared only after the loop, because changing it inside the foreach would break
            // the enumeration.
            foreach (Obstacle o in SceneManager.Instance.m_battleView.m_Obstacle.Values)
            {
                o.Destroy();
                Object.Destroy(o.gameObject);
            }
            SceneManager.Instance.m_battleView.m_Obstacle.Clear();
        }

        public void DeadState(ViewActor m_viewActor)
        {
            // Plays the die clip once; since IsDeadHide returns true, dead actors in this mode are
            // treated as hidden.
            m_viewActor.actorModel.Play("die", WrapMode.Once, true);
        }

        public bool IsDeadHide(ViewActor viewActor)
        {
            return true;
        }

        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {
        }

        public void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec)
        {
            // No path logic in this mode: the target is just the given position and no next order
            // is flagged.
            isNextOrder = false;
            targetVec = pos;
        }

        public bool IsShowSginLigftCircle()
        {
            return true;
        }

        public void OnSceneLoadFinished()
        {
            // The minimap and SECTR both take the player controller before the load-done event
            // goes out, and the enter request is sent last.
            MiniMapMgr.Inst.SetTargetPlayer(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject);
            SceneManager.Instance.m_battleView.AddSECTR(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());

            //进入地点
            QieCuoDataManager.Instance.SendCSEnterQieCuo();
 
        }

        public void OnSCEnterScene(object data)
        {
            // The Loading guard makes this a one-time setup: Running is set as the final step, so
            // a later call skips the camera and UI work.
            if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == ViewState.Loading)
            {
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);

                // The camera type, follow target and start rotation and position are set before
                // the camera base switches to Normal.
                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
                OnDestoryUIOpenTargetPage();
                SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            }
        }

        void OnDestoryUIOpenTargetPage()
        {
            // Tip objects under WordTipStaticAnthor are cleared before all UI is destroyed and
            // UIBattlePage is opened.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            CysaVel.UI.UIManager.Instance.DestoryUI();
            CysaVel.UI.UIPageManager.Instance.OpenPage("UIBattlePage", string.Empty);
        }


        public void OnActorRun(ViewActor m_viewActor)
        {
        }

        public string GetResultAni(ViewActor m_viewActor)
        {
            return string.Empty;
        }

        public void SetServerResult()
        {
            // All three finish flags are raised together, so the finish manager sees the server
            // result, all actions done and all actor animations done at once.
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;
        }

        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        public void CheckMainHeroDead()
        {
            // Null-checks the controller before reading IsDead; the die page then comes through
            // MMOTeamDieManager's callback.
            if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null && SceneManager.Instance.m_battleView.PlayerObjCtrl.IsDead)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowPlayerDiePage);
            }
        }

        public void OnDead(ViewActor ctrl)
        {
            // Only the death of the actor whose playerID matches NetManager's playerID leads to
            // the die page; other deaths are ignored here.
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(ShowPlayerDiePage);
            }
        }

        void ShowPlayerDiePage(bool isall)
        { 
            int coolTime = (int)MMOTeamDieManager.Instance.DieCoolTime;
            string EnemyID = SceneManager.Instance.m_battleView.GetEnemyName();

            // The page choice reads MMOTeamDieManager.IsAllDie. When all are dead, the first
            // button is reborn_0 with reborn_desc text and a final true; otherwise it is changHero
            // with changherodecs text and false. Both texts are formatted with the enemy name.
            if (MMOTeamDieManager.Instance.IsAllDie)
            {
                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage( 
                    new string[] { LanguageManager.Instance.GetText("battle", "reborn_0"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") },
                    LanguageManager.Instance.GetText("battle", "title"),
                    string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"),EnemyID),
                     coolTime,
                     MMOTeamDieManager.Instance.OnRebornCallBack, true); 
            }
            else
            { 
                CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(
                    new string[] { LanguageManager.Instance.GetText("battle", "changHero"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") },
                    LanguageManager.Instance.GetText("battle", "title"),
                    string.Format(LanguageManager.Instance.GetText("battle", "changherodecs"),EnemyID),
                     coolTime,
                     MMOTeamDieManager.Instance.OnRebornCallBack, false); 
            }

        }

        public bool IsShowWordsTips(WordsTips evt)
        {
            bool isShow = false;
            // A null event is never shown; otherwise the tip shows when the local player is either
            // the target actor or the source actor.
            if (evt != null)
            {
                if (evt.actor != null && evt.actor.isLocalPlayer)
                {
                    isShow = true;
                }
                else if (evt.sourceactor != null && evt.sourceactor.isLocalPlayer)
                {
                    isShow = true;
                }
            }
            return isShow;
        }


        /// <summary>
        /// The camera row is looked up by the current room's sceneID together with this mode's
        /// fixed battle-type argument.
        /// </summary>
        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {            
            //根据战斗类型获取初始化摄像机数据   
            DictInitialSceneCamer.Model md = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID,
			                                                                                                     13);
            return md;
        }
    }
}
