/*
 * Supplies the open-world (MMO) scene behaviour behind the ViewBattleTypeInterface calls: head-bar
 * names, colours and team tags, camera queries, resource loading and release, death and respawn
 * prompts, riding, and the steps run when a scene finishes loading. The class keeps no instance
 * state; its methods read and write singletons such as SceneManager, SceneCameraMgr, TeamManager
 * and LoginManager. LoadResource builds the actors, transfer gates, player trigger box and
 * safe-area effect. OnSceneLoadFinished then announces the loaded scene and asks to enter the
 * room. OnSCEnterScene moves a view still in the Loading state to Running by setting up the camera
 * and UI. Death goes through MMOTeamDieManager, whose callback opens the die page with a
 * countdown, and Release removes the gates built during loading.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;
using System.Collections.Generic;
using Battle.Engine;

namespace Battle
{
    /// <summary>
    /// M-->废除静态构造函数，在使用该类对象的地方进行初始化，因为Unity会把静态构造函数在启动时执行一次初始化静态对象，
    /// 如果静态构造函数中没有初始化静态对象，那么在对象被真正使用的时候，里面的静态事件处理函数则没有被正确的初始化
    /// </summary>
    public class ViewMMOManager : ViewBattleTypeInterface
    {
        private static Void_String afd;
        #region 公共

        /// <summary>
        /// Returns the camera owned by the shared scene camera, so callers get the same camera the
        /// MMO scene renders with.
        /// </summary>
        public Camera GetCurCamera()
        {
            return SceneCameraMgr.Instance.sceneCamera.camera;
        }

        /// <summary>
        /// Reads the Y rotation from the shared scene camera each time it is called; nothing is
        /// cached here.
        /// </summary>
        public float GetCurCameraRotationY()
        {
            var angle = SceneCameraMgr.Instance.sceneCamera.GetRotationY();
            return angle;
        }

        /// <summary>
        /// Moves the camera only when the battle view has a camera target and is marked as won;
        /// otherwise the camera is left as it is.
        /// </summary>
        public void BattleResultCamera()
        {
            if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.isWin)
            {
                // The scene camera can be absent, so the local position of its target camera is
                // set only when it exists.
                if (SceneCameraMgr.Instance.sceneCamera != null)
                {
                    /** 设置ActorCamera位置 */
                    SceneCameraMgr.Instance.sceneCamera.targetCamera.localPosition = new Vector3(0, 0, -4);
                }
            }
        }

        /// <summary>
        /// Does nothing in the MMO scene; no skill camera is played for any skill id.
        /// </summary>
        public void CheckPlaySkillCamera(int skillId, ViewActor TargetActor)
        {

        }

        /// <summary>
        /// Passes the flag straight to the scene camera, which turns its battle camera on or off.
        /// </summary>
        public void SwitchUltraSkillCamera(bool active)
        {
            SceneCameraMgr.Instance.sceneCamera.SetSceneBattleCameraActive(active);
        }

        /// <summary>
        /// Reports every skill as an ultra skill in this mode.
        /// </summary>
        public bool IsUltraSkill()
        {
            return true;
        }

        /// <summary>
        /// Only PLAYER, MONSTER and NPC actors get a name; any other object type leaves the bar
        /// untouched. Players pass their vip value with the name, while monsters and NPCs pass 0.
        /// </summary>
        public void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), TargetActor.instHeroData.player.vip, false);
                    headInfoBar.SetNameLabColor(this.GetHeadNameColor(TargetActor));
                    break;
                case ObjType.MONSTER:
                case ObjType.NPC:
                    headInfoBar.SetNameLab(GetHeadNameLab(TargetActor), 0, false);
                    headInfoBar.SetNameLabColor(this.GetHeadNameColor(TargetActor));
                    break;
            }
        }

        /// <summary>
        /// Builds the head-bar name text from the actor's type and sub-type and returns an empty
        /// string when no case sets it, for example a player whose name is empty.
        /// </summary>
        private string GetHeadNameLab(ViewActor TargetActor)
        {
            var name = string.Empty;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.playerName))
                    {
                        // A player shows name plus country; when IsTeamDeadToSword is set, a
                        // localized text is placed between the name and the country instead.
                        name = TargetActor.instHeroData.player.playerName + ViewTools.GetCountry(TargetActor);
                        if (TargetActor.IsTeamDeadToSword)
                        {
                            name = TargetActor.instHeroData.player.playerName + LanguageManager.Instance.GetText("common", "wanjiazhongming") + ViewTools.GetCountry(TargetActor);
                        }
                    }
                    break;
                case ObjType.NPC:
                    // NPC names come from the NPC id stored on the player data, not from a name
                    // field.
                    name = ViewTools.GetNpcName(TargetActor.instHeroData.player.sceneNpcID);
                    break;
                case ObjType.MONSTER:
                    // Monster names need scene enemy data with a non-empty name. Normal enemies
                    // get a formatted level suffix, and bosses get the same suffix followed by the
                    // country.
                    if (TargetActor.instHeroData.sceneEnemyData != null && !string.IsNullOrEmpty(TargetActor.instHeroData.sceneEnemyData.name))
                    {
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneNormal)
                        {
                            name = TargetActor.instHeroData.sceneEnemyData.name + string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level.ToString());
                        }
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss)
                        {
                            name = TargetActor.instHeroData.sceneEnemyData.name + string.Format(LanguageManager.Instance.GetText("common", "sceneEnemylevel"), TargetActor.instHeroData.player.level.ToString()) + ViewTools.GetCountry(TargetActor);
                        }
                    }
                    // These later checks run after the name checks and overwrite any earlier
                    // result. A Truck with a special name shows that name, the truck text and the
                    // country, and ZhangZiFan always shows one fixed localized text.
                    if (!string.IsNullOrEmpty(TargetActor.instHeroData.player.specialShowName) && TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                    {
                        name = TargetActor.instHeroData.player.specialShowName + LanguageManager.Instance.GetText("Truck", "truckName") + ViewTools.GetCountry(TargetActor);
                    }
                    if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.ZhangZiFan)
                    {
                        name = LanguageManager.Instance.GetText("Truck", "zhangzifan");
                    }
                    break;
            }
            return name;
        }

        /// <summary>
        /// 设置名字的颜色
        /// </summary>
        /// <param name="TargetActor"></param>
        /// <returns></returns>
        private Color GetHeadNameColor(ViewActor TargetActor)
        {
            Color color = Color.white;
            switch (TargetActor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    // The local player and players in the lone-ranger camp get the same tint.
                    if (TargetActor.isLocalPlayer)
                    {
                        color = new Color32(238, 219, 127, 255);
                    }
                    else
                    {
                        if (TargetActor.instHeroData.logicCampType == CampType.THE_LONE_RANGER)
                        {
                            color = new Color32(238, 219, 127, 255);
                        }
                        else
                        {
                            // Other players start with the hostile tint, which is replaced by the
                            // friendly tint when their logic camp equals the main player's camp.
                            // This needs PlayerObjCtrl to be set.
                            color = new Color32(235, 97, 97, 255);
                            if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                            {
                                color = new Color32(126, 200, 235, 255);
                            }
                        }
                    }
                    break;
                case ObjType.NPC:
                    color = new Color32(255, 147, 75, 255);
                    break;
                case ObjType.MONSTER:
                    // Monsters in the main player's camp use the same friendly tint as same-camp
                    // players, but only for the Boss, Normal and Truck sub-types.
                    if (TargetActor.instHeroData.logicCampType == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType)
                    {
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneNormal || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                        {
                            color = new Color32(126, 200, 235, 255);
                        }
                    }
                    else
                    {
                        // Hostile Normal and Truck monsters share the hostile player tint, while
                        // hostile bosses get a tint of their own.
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneNormal || TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.Truck)
                        {
                            color = new Color32(235, 97, 97, 255);
                        }
                        if (TargetActor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss)
                        {
                            color = new Color32(255, 253, 110, 255);
                        }
                    }                  
                    break;
            }
            return color;
        }


        /// <summary>
        /// Only players have a title; for any other object type the title manager is not called.
        /// </summary>
        public void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor)
        {
            ObjType objtype = TargetActor.instHeroData.objType;
            if (objtype != ObjType.PLAYER)
            {
                return;
            }
            UITitleManager.Instance.SetTitleType(headInfoBar, TargetActor.instHeroData.player.chengHaoName, TargetActor.instHeroData.player.chengHaoLevel, TargetActor.instHeroData.player.chengHaoPic, TargetActor.instHeroData.player.chengHaoIcon, TargetActor.isLocalPlayer);
        }

        public void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            // Hands the actor to the head bar, which fills the title and office text itself.
            headInfoBar.SetTitleAndOfficeInfo(actor);
        }

        /// <summary>
        /// Returns without change when the actor has no player data or the main player object is
        /// not set yet, so both are safe to read below.
        /// </summary>
        public void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            if (actor.instHeroData.player == null || SceneManager.Instance.m_battleView.PlayerObjCtrl == null)
            {
                return;
            }
            switch (actor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    // Members of the local team, and the local player, show text that depends on
                    // the team's current status. That status comes from TeamManager, not from the
                    // actor, so every member shows the same text.
                    bool isInMyTeam = TeamManager.Instance.IsInMyTeam(actor.instHeroData.player.playerID);
                    if (isInMyTeam || actor.isLocalPlayer)
                    {
                        switch (TeamManager.Instance.CurTeamStatus)
                        {
                            case TeamStatus.None:
                                //状态：无队伍
                                headInfoBar.SetTeamStateText(string.Empty);
                                break;
                            case TeamStatus.Wait:
                                //状态：在别人的队伍里等待
                                string leaderName = string.Empty;
                                // GetLeaderInfo is called twice; the leader name stays empty when
                                // no leader info exists.
                                if (TeamManager.Instance.GetLeaderInfo() != null)
                                {
                                    leaderName = TeamManager.Instance.GetLeaderInfo().PlayerName;
                                }
                                headInfoBar.SetTeamStateText(string.Format(LanguageManager.Instance.GetText("team", "someonesTeam"), leaderName));
                                break;
                            // Truck and Damage statuses choose a team or solo text depending on
                            // whether the local player is in a team.
                            case TeamStatus.Truck:
                                //状态：护送状态
                                if (TeamManager.Instance.IsInTeam)
                                {
                                    headInfoBar.SetTeamStateText(LanguageManager.Instance.GetText("team", "teamTruck"));
                                }
                                else
                                {
                                    headInfoBar.SetTeamStateText(LanguageManager.Instance.GetText("team", "singleTruck"));
                                }
                                break;
                            case TeamStatus.Damage:
                                //状态：输出状态
                                if (TeamManager.Instance.IsInTeam)
                                {
                                    headInfoBar.SetTeamStateText(LanguageManager.Instance.GetText("team", "teamDamage"));
                                }
                                else
                                {
                                    headInfoBar.SetTeamStateText(LanguageManager.Instance.GetText("team", "singleDamage"));
                                }
                                break;
                        }
                    }

                    // Any player not found in the team list ends with empty state text, whatever
                    // was set above.
                    if (!isInMyTeam)
                    {
                        headInfoBar.SetTeamStateText(string.Empty);
                    }

                    break;
                case ObjType.NPC:
                    break;
                case ObjType.MONSTER:
                    // Only scene bosses get a team-title text among monsters, and it is drawn in
                    // white; NPCs and other monsters keep whatever the bar already shows.
                    if (actor.instHeroData.sceneEnemyType == SceneEnmeySubType.SceneBoss)
                    {
                        headInfoBar.SetTeamStateText(LanguageManager.Instance.GetText("team", "sceneBossTeamTitle"));
                        headInfoBar.SetTeamStateTextColor(Color.white);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the guild name, and when the union post counts as a post, appends its description
        /// in brackets after two spaces. Both the name and the colour are set on every call.
        /// </summary>
        public void SetGuildLab(HeadInfo3D headInfoBar, ViewActor actor)
        {
            string str = string.Empty;
            str = actor.instHeroData.player.unionName;
            if (UnionManager.Instance.IsUnionPost((DictUnionPositionNameEnum)actor.instHeroData.player.unionPost))   //武侯高官加职位
            {
                str = actor.instHeroData.player.unionName + "  [ " + UnionManager.Instance.UnionPostModel((DictUnionPositionNameEnum)actor.instHeroData.player.unionPost).post_desc + " ]";
            }
            headInfoBar.SetGuildLab(str);
            headInfoBar.SetGuildLabColor(new Color32(255, 186, 0, 255));
        }

        /// <summary>
        /// Hides the team flag first, so non-players and actors outside the team always end with no
        /// flag.
        /// </summary>
        public void SetZuduiQizi(HeadInfo3D headInfoBar, ViewActor actor)
        {
            headInfoBar.SetZuduiQizi(false, false);
            ObjType objtype = actor.instHeroData.objType;
            if (objtype != ObjType.PLAYER)
            {
                return;
            }
            bool isInMyTeam = TeamManager.Instance.IsInMyTeam(actor.instHeroData.player.playerID);
            ClientSceneTeamMemberInfo leaderInfo = TeamManager.Instance.GetLeaderInfo();
            bool isLeader = false;
            // Leader status needs leader info whose id matches this player, and it only shows when
            // the player is also in the local team.
            if (leaderInfo != null && leaderInfo.PlayerId == actor.instHeroData.player.playerID)
            {
                isLeader = true;
            }
            if (isInMyTeam)
            {
                headInfoBar.SetZuduiQizi(true, isLeader);
            }
            else
            {
                headInfoBar.SetZuduiQizi(false, false);
            }
        }
        /// <summary>
        /// 血条颜色
        /// </summary>
        /// <param name="actor"></param>
        /// <returns></returns>
        public BloodColor GetBloodColor(ViewActor actor)
        {
            BloodColor bloodState = BloodColor.RED;
            if (actor.IsAttacker)
            {
                if (actor.isLocalPlayer)
                {
                    bloodState = BloodColor.GREEN;
                } else {
                    bloodState = BloodColor.BLUE;
                }
            }
            return bloodState;
        }

        #endregion

        /// <summary>
        /// Shows no result page in the MMO scene.
        /// </summary>
        public void ShowResultPage()
        {

        }

        #region 资源接口


        /// <summary>
        /// 加载战斗显示资源
        /// </summary>
		public void LoadResource()
        {
            //场景加载时为了避免消息来得太快而导致获取的场景数据为空的情况，采取异步执行的方式。
            SceneManager.Instance.m_transferEnable = false;
            LoadResourceMMO();
            LoadTransEffectObj();
            LoadMainRoleCollider();
            // Creates a zero-delay timer whose callback turns transfers back on; the string
            // argument is ignored.
            TimerFactory.GetInstance().CreateAndStart(0, ((string t) =>
            {
                SceneManager.Instance.m_transferEnable = true;
            }), false, false, true);
            // The safe-area effect is loaded last, after actors, gates and the player collider.
            SceneManager.Instance.m_battleView.m_SafeAreaManager.LoadSafeAreaEffect();
        }

        /// <summary>
        /// Builds view actors from the room data in a fixed order: the main hero first, then every
        /// other attacker, then every defender. Each is added as a remote character with the flag
        /// set to true.
        /// </summary>
        public void LoadResourceMMO()
        {
            ViewActor mainActor;		//主角

            //先创建自己
            foreach (var h in SceneManager.Instance.m_roomData.attacker)
            {
                if (h.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    mainActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(h, true);
                }
            }

            // The main hero was already created in the first loop, so it is skipped here to avoid
            // adding it twice.
            foreach (var h in SceneManager.Instance.m_roomData.attacker)
            {
                if (h.guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    continue;
                }
                mainActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(h, true);
            }

            foreach (var h in SceneManager.Instance.m_roomData.defender)
            {
                mainActor = SceneManager.Instance.m_battleView.AddRemoteCharactor(h, true);
            }
        }

        /// <summary>
        /// 设置主玩家触发器体积
        /// </summary>
        public void LoadMainRoleCollider()
        {
            ViewActor view = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            // Reuses an existing BoxCollider when the player already has one instead of adding a
            // second.
            BoxCollider bc = view.GetComponent<BoxCollider>() ; if (bc == null) { bc = view.gameObject.AddComponent<BoxCollider>(); }
            // A 1 x 2 x 1 box centred 1 unit up spans from local y 0 to y 2, covering the
            // character from its feet upward as a trigger.
            bc.center = new Vector3(0,1,0);
            bc.size = new Vector3(1, 2, 1);
            bc.isTrigger = true;
        }

        /// <summary>
        /// 加载场景传送点
        /// </summary>
        public void LoadTransEffectObj()
        {
            int curSceneId = SceneManager.Instance.GetCurMmoSceneData().sence_id;
            List<DictSceneExchange.Model> transPosList = DictDataManager.Instance.dictSceneExchange.GetTransPoint(curSceneId);
            string curSceneRes = DictDataManager.Instance.dictScene.GetModel(curSceneId).sence_res_id;
            foreach (DictSceneExchange.Model transPoint in transPosList)
            {
                // Transfer points without path positions are skipped; for the others the last path
                // position is where the gate is placed.
                if (transPoint.path_position_id.Count <= 0)
                {
                    continue;
                }
                int pointId = transPoint.path_position_id[transPoint.path_position_id.Count - 1];
                DictScenePointManager.Model modelScenePositon = DictScenePointManager.Instance.GetModel(curSceneRes, pointId);
                // A missing scene point logs an error and returns, so the transfer points after it
                // in the list are not created.
                if (modelScenePositon == null)
                {
                    LogFact.Inst().LogError("Error! DictScenePoint.Model is null! sceneRes:" + curSceneRes + " pointId:" + pointId);
                    return;
                }
                // Every gate uses the same common Protal effect resource.
                DictCommonEffect.Model effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.Protal);
                string effectResName = effectModel.resValue;                                                                                               //加载传送点特效
                GameObject effectObj = UITools.CreatObj(effectResName); ViewTools.SetViewObjLayer(effectObj, "Ignore Raycast", true);      //设置layer属性是因为需要同特效点进行碰撞检测，
                effectObj.transform.parent = SceneManager.Instance.m_battleView.transGateRoot.transform;
                effectObj.transform.localPosition = new Vector3(modelScenePositon.positionx, modelScenePositon.PositionY, modelScenePositon.positionz);    //设置位置
                effectObj.transform.localScale = Vector3.one;
                effectObj.transform.localEulerAngles = Vector3.zero;

                // The box uses the same size and offset as the player's trigger so the two can
                // overlap. Unity reports trigger contact only when one object has a Rigidbody, and
                // kinematic with no gravity keeps the gate fixed.
                BoxCollider bc = effectObj.GetComponent<BoxCollider>(); if (bc == null) { bc = effectObj.AddComponent<BoxCollider>(); }
                bc.center = new Vector3(0, 1, 0);
                bc.size = new Vector3(1,2,1);
                Rigidbody rb = effectObj.GetComponent<Rigidbody>();if (rb == null) { rb = effectObj.AddComponent<Rigidbody>(); }
                rb.useGravity = false;
                rb.isKinematic = true;

                // The object name carries the exchange id, in the form transfer_ followed by the
                // id.
                effectObj.name = "transfer_" + transPoint.id.ToString();
            }
        }

        private void UnloadTransferEffectObj()
        {
            // Removes every child of transGateRoot, which holds the gates made by
            // LoadTransEffectObj.
            UITools.CleanParentChlid(SceneManager.Instance.m_battleView.transGateRoot);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
            // Only the transfer gates are released here; actors and the safe-area effect are not
            // touched.
            UnloadTransferEffectObj();
        }
        #endregion

        #region 角色动画接口
        /// <summary>
        /// Plays the die animation once. Actors that start out dead jump straight to the end of the
        /// clip so no death motion is seen.
        /// </summary>
        public void DeadState(ViewActor m_viewActor)
        {
            m_viewActor.actorModel.Play("die", WrapMode.Once, true, 0.0f);
            if (m_viewActor.instHeroData.initDead)
            {
                //M: 如果角色是初始化状态死亡  则 跳到死亡最后动画帧
                AnimationState state = m_viewActor.actorModel.GetAnimState("die");
                if (state != null)
                {
                    //跳转到最后一帧
                    state.normalizedTime = (state.length - 0.033f) / state.length;
                    //采样
                    m_viewActor.actorModel.Sample();
                }
            }
        }

        /// <summary>
        /// Dead actors are never hidden in this mode.
        /// </summary>
        public bool IsDeadHide(ViewActor viewActor)
        {
            return false;
        }
        #endregion

        #region 战斗结果显示接口
        /// <summary>
        /// Ignores the PVE battle-over event in the MMO scene.
        /// </summary>
        public void BattleFinish(Battle_LogicToSence_PVEBattleOver aEvt)
        {


        }
        #endregion

        /// <summary>
        /// Never asks for a next order. The target is the current attack enemy's position when
        /// there is one, and the given position otherwise.
        /// </summary>
        public void UpdateMainPlayerSginLigftCircle(Vector3 pos,out bool isNextOrder,out Vector3 targetVec)
        {
            isNextOrder = false;
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null)
            {
                targetVec = SceneManager.Instance.m_battleView.attackEnemyActor.transform.position;
            }
            else
            {
                targetVec = pos;
            }
        }

        /// <summary>
        /// The sign light circle is always shown in this mode.
        /// </summary>
        public bool IsShowSginLigftCircle()
        {
            return true;
        }
        /// <summary>
        /// 资源加载进收尾
        /// </summary>
        public void OnSceneLoadFinished()
        {
			SceneManager.Instance.m_battleView.m_BattleEffectManager.CheckActorUpLevelEffect();
            MiniMapMgr.Inst.SetTargetPlayer(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject); // MiniMap设定主玩家
            SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
            SceneManager.Instance.SendCSEnterRoom(SceneManager.Instance.m_roomData.sceneID);
        }

        /// <summary>
        /// Checks loader.Loaded every frame. Once it is true, it waits one more second, sends the
        /// same load-done event and enter-room request as OnSceneLoadFinished, and stops.
        /// </summary>
        private System.Collections.IEnumerator DelayedShowPlayer(SECTR_RegionLoader loader)
        {
            bool isContinue = true;
            while (isContinue)
            {
                if (loader.Loaded)
                {
                    yield return new WaitForSeconds(1F);
                    SceneEventManager.SendEvent(new SceneResourceLoadDoneEvent());
                    SceneManager.Instance.SendCSEnterRoom(SceneManager.Instance.m_roomData.sceneID);
                    isContinue = false;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Buffs are cleared and any open die page is closed on every call. The full setup runs
        /// only while the view is still Loading; otherwise only the death check runs.
        /// </summary>
        public void OnSCEnterScene(object data)
        {
            BuffManager.Instance().ClearCopy();//清楚buff=
            //M    关闭死亡界面
            CysaVel.UI.UIMmoHeroDiePage page = CysaVel.UI.UIPageManager.Instance.GetPage("BattleUI/UIMmoHeroDiePage") as CysaVel.UI.UIMmoHeroDiePage;
            if (page != null)
            {
                page.Close();
            }
            if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == ViewState.Loading)
            {
                // The camera switches to the common type and follows the main player before the
                // start rotation and position are applied, so those start from the player.
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                SceneManager.Instance.m_battleView.cameraTargetActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                SceneCameraMgr.Instance.SetFollowTarget(SceneManager.Instance.m_battleView.PlayerObjCtrl);
                // M 修改为：进入场景摄像机指向主角后，镜头慢慢下移
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(false);
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(false);
                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
                OnDestoryUIOpenTargetPage();
                //主城烟雾
                SomeEffectMgr.Inst.OnMMoBegin();
                ModuleManager.Instance.TryAttentionNewFunction();
                TeamManager.Instance.OnMmoSceneBegin();
                CysaVel.UI.BoxManager.intance.CheckMysteryBox();

                // AutoOpenNotice must run before FirstCreateAccountPlayBronAni, because it reads
                // IsCreateNewAccount and that method clears it. In the reverse order a new account
                // would also get the notice.
                AutoOpenNotice();
                DeadCtrl();
                FirstCreateAccountPlayBronAni();   //仅在新建账号时进行播放

                RingTaskManager.Instance.OnComebackFromBattleView();

                // The view becomes Running before the gate handler hears that the load finished,
                // and the scene settings use the scene id the handler holds.
                SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
                SceneManager.Instance.transGateHandler.OnSceneLoadFinish(this);

                SceneSettingMgr.Inst.Setting(SceneManager.Instance.transGateHandler.m_SceneID, -1);
            }
            else
            {
                DeadCtrl();
            }
        }

        /// <summary>
        /// Destroys the current UI, then picks what to open from the previous stage.
        /// </summary>
        private void OnDestoryUIOpenTargetPage()
        {
            CysaVel.UI.UIManager.Instance.DestoryUI();
            // When coming back from a team dungeon and not heading to another page, the leader
            // restores the saved page stack and is flagged to re-enter the room, while other
            // members go to the home page. A team request box left on top is closed in both cases.
            if (StageMgr.Inst().GetLastStage().ID == (int)EStageType.eStageTeamFuben && !TeamFubenManager.Inst.goToOtherPage)
            {
                if (TeamManager.Instance.IsMyselfLeader())
                {
                    TeamFubenManager.Inst.needReenterRoom = true;
                    CysaVel.UI.UIPageManager.Instance.RestoreStack();
                }
                else
                {
                    OpenHomeUI();
                }
                if (CysaVel.UI.UIPageManager.Instance.CurPage is CysaVel.UI.UITeamRequestBox)
                {
                    CysaVel.UI.UIPageManager.Instance.CurPage.Close();
                }
            }
            else if (StageMgr.Inst().GetLastStage().ID == (int)EStageType.eStageMMoBattle && SceneManager.Instance.transGateHandler.IsTransBegin)
            {
                //不打开UI
            }
            else
            {
                OpenHomeUI();
            }
        }

        /// <summary>
        /// Opens the home page. Players at level 10 or above also get the scene-name display,
        /// started as a coroutine so its delays do not block this call.
        /// </summary>
        public void OpenHomeUI()
        {
            CysaVel.UI.UIPageManager.Instance.OpenPage("Home/UIHomePage", string.Empty, true);
            if (CysaVel.UserManager.Instance.CurPlayerLevel >= 10)
            {
                CysaVel.RunCoroutine.Run(ShowSceneName());
            }
            CysaVel.UI.BoxManager.intance.GetDropItemPage();
        }
       
        /// <summary>
        /// 进入场景和离开场景战斗显示UI
        /// </summary>
        /// <returns></returns>
        private System.Collections.IEnumerator ShowSceneName()
        {
            yield return new WaitForSeconds(0.9f);

            int sceneId = SceneManager.Instance.m_roomData.sceneID;
            DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(sceneId);
            if (sceneModel.scene_type == "ZHUCHENG" || sceneModel.scene_type == "YEWAI")
            {
                CysaVel.UI.BoxManager.intance.CreateSceneCrushBox(sceneModel.scene_name);
            }
            yield return new WaitForSeconds(2f);
            if (sceneModel.scene_type == "ZHUCHENG" || sceneModel.scene_type == "YEWAI")
            {
                // The popup is attached under WordTipStaticAnthor. Main-city scenes get the
                // no-battle text and field scenes the battle-allowed text.
                CysaVel.UI.PopMsgBox page = UITools.CreatObj("UI/Pages/UIBox/PopMsgBox").GetComponent<CysaVel.UI.PopMsgBox>();
                UITools.AddChild(page.gameObject, SceneManager.Instance.m_battleView.WordTipStaticAnthor);
                if (sceneModel.scene_type == "ZHUCHENG")
                {
                    page.Init(LanguageManager.Instance.GetText("worldMap", "thisMapCanntBattle"));
                }
                else if (sceneModel.scene_type == "YEWAI")
                {
                    page.Init(LanguageManager.Instance.GetText("worldMap", "thisMapCanBattle"));
                }
                page.SetBg2();
                page.m_Content.effectStyle = UILabel.Effect.None;
            }
        }
        /// <summary>
        /// 服务器自动带开公告(社交和七日活动)
        /// </summary>
        private void AutoOpenNotice()
        {
            if (LoginManager.Instance.IsFirstLogin)
            {
                LoginManager.Instance.IsFirstLogin = false;
                if (LoginManager.Instance.IsCreateNewAccount)
                {
                    return;
                }
                if (SceneManager.Instance.guideExeUnitManager.IsCanGuide())
                {
                    CysaVel.UI.UIPopWindowPage.ServerCallRealShow();
                    return;
                }
                CysaVel.UI.AnnouncePage.OpenNotice((int)AnnounceTitle.ACTIVITY_ID, true);               
            }
        }

        /// <summary>
        /// Shows the death prompt only when the scene manager reports the hero as dead.
        /// </summary>
        private void DeadCtrl()
        {
            bool isDead = SceneManager.Instance.m_isDead;
            long deadTime = SceneManager.Instance.m_deadTime;

            if (isDead)
            {
                ShowMainHeroDeadBoxOnEnter();
            }
        }

        /// <summary>
        /// Clears the new-account flag before playing the first-entry animation, so it plays at
        /// most once; with no main player object the flag is still cleared.
        /// </summary>
        private void FirstCreateAccountPlayBronAni()  //仅在新建账号时进行播放
        {
            if (LoginManager.Instance.IsCreateNewAccount)
            {
                LoginManager.Instance.IsCreateNewAccount = false;
                var actor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                if (actor != null)
                {
                    actor.CreateAccountFristEnterStart();
                }
            }

        }

        /// <summary>
        /// 首次进入场景 显示死亡倒计时提示框
        /// </summary>
        public void ShowMainHeroDeadBoxOnEnter()
        {
            MMOTeamDieManager.Instance.GetHeroIsAllDie(new MMOTeamDieManager.AllDieCallBack(this.EnterSceneRebornCallBack));
        }
        /// <summary>
        /// Remaining time is the cool time in seconds added to the death time in milliseconds, less
        /// the server now, with integer division. For example, a death at 100000 ms, cool time 10
        /// and now 103500 gives end 110000 and (110000 - 103500) / 1000 = 6 seconds.
        /// </summary>
        private void EnterSceneRebornCallBack(bool isall)
        {
            string killerName = SceneManager.Instance.m_battleView.GetEnemyName();
            long deathTime = SceneManager.Instance.m_deadTime;
            long nowTime = ServerTimerTool.ServerUtcNow;
            int coolTime = (int)MMOTeamDieManager.Instance.DieCoolTime;
            long endTime = deathTime + coolTime * 1000;
            int timeCount = (int)((endTime - nowTime) / 1000);
            if (timeCount > 0)
            {
                // While time remains, an all-dead team gets the reborn button and text, and
                // otherwise the change-hero button and text, both counting down the remaining
                // seconds.
                if (isall) //满血回去
                {
                    CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(new string[] { LanguageManager.Instance.GetText("battle", "reborn_0"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") }, LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"), killerName), timeCount, new CysaVel.UI.UIMmoHeroDiePage.ButtonCallBack(MMOTeamDieManager.Instance.OnRebornCallBack), isall);
                }
                else   //换角色回去
                {
                    CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(new string[] { LanguageManager.Instance.GetText("battle", "changHero"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") }, LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "changherodecs"), killerName), timeCount, new CysaVel.UI.UIMmoHeroDiePage.ButtonCallBack(MMOTeamDieManager.Instance.OnRebornCallBack), isall);
                }

            }
            else
            {
                // When no time remains, the page uses the full cool time. The choice follows
                // IsAllDie rather than the callback's flag, and both cases use the reborn
                // description.
                int leftTime = (int)MMOTeamDieManager.Instance.DieCoolTime;
                if (MMOTeamDieManager.Instance.IsAllDie)
                {
                    CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(new string[] { LanguageManager.Instance.GetText("battle", "reborn_0"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") }, LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"), killerName), leftTime, new CysaVel.UI.UIMmoHeroDiePage.ButtonCallBack(MMOTeamDieManager.Instance.OnRebornCallBack), isall);
                }
                else
                {
                    CysaVel.UI.BoxManager.intance.CreatMmoHeroDiePage(new string[] { LanguageManager.Instance.GetText("battle", "changHero"), LanguageManager.Instance.GetText("battle", "reborn_1"), LanguageManager.Instance.GetText("battle", "reborn_2") }, LanguageManager.Instance.GetText("battle", "title"), string.Format(LanguageManager.Instance.GetText("battle", "reborn_desc"), killerName), leftTime, new CysaVel.UI.UIMmoHeroDiePage.ButtonCallBack(MMOTeamDieManager.Instance.OnRebornCallBack), isall);
                }
            }
        }

        /// <summary>
        /// 骑乘动作
        /// </summary>
        /// <param name="m_viewActor"></param>
        public void OnActorRun(ViewActor m_viewActor)
        {
            // Only the local player's actor can start riding, and only when riding is allowed, it
            // is not already riding, and its move timer has reached the configured ride time.
            if (m_viewActor.instHeroData.player.playerID != NetManager.Instance.playerID)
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
            int nRideTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.HeroRideTime);
            if (m_viewActor.moveTimer < nRideTime)
            {
                return;
            }
            // The ride state is sent only outside battle; in battle the actor keeps running
            // unmounted.
            if (!SceneManager.Instance.IsMainPlayerInBattling)
            {
                m_viewActor.manager.ExportMainHeroRideState((int)RideState.Ride);
            }
        }

        public void OnDead(ViewActor ctrl)
        {
            // The local player's death opens the die page through the same team check used on
            // scene entry.
            if (ctrl.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                MMOTeamDieManager.Instance.GetHeroIsAllDie(new MMOTeamDieManager.AllDieCallBack(EnterSceneRebornCallBack));
            }
            else
            {
                if (ctrl.deadExportData != null)
                {
                    // For others, a kill message pops up only when the victim is a player and the
                    // killer's GUID matches the local player id.
                    if (ctrl.deadExportData.sourceHeroGUID == NetManager.Instance.playerID && ctrl.isPlayer)
                    {
                        //击杀显示
                        BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("battle", "killEnemy"), ctrl.instHeroData.player.playerName));
                    }
                }
            }
        }

        /// <summary>
        /// Takes no action for the main hero's death here.
        /// </summary>
        public void CheckMainHeroDead()
        {

        }

        /// <summary>
        /// No result animation is used in this mode.
        /// </summary>
        public string GetResultAni(ViewActor m_viewActor)
        {
            return string.Empty;
        }

        /// <summary>
        /// Marks the battle result as decided by the server.
        /// </summary>
        public void SetServerResult()
        {
            SceneManager.Instance.m_battleFinishManager.IsResultByServer = true;
        }

        /// <summary>
        /// Obstacles are not shown or hidden by distance in this mode.
        /// </summary>
        public bool IsUpdateObstacleShowByDistance()
        {
            return false;
        }

        /// <summary>
        /// Shows a word tip only when the local player is its target or its source; a null event or
        /// null actors give false.
        /// </summary>
        public bool IsShowWordsTips(WordsTips evt)
        {
            bool bIsShow = false;
            if (evt != null)
            {
                if (evt.actor != null && evt.actor.isLocalPlayer)
                {
                    bIsShow = true;
                }
                else if (evt.sourceactor != null && evt.sourceactor.isLocalPlayer)
                {
                    bIsShow = true;
                }
            }
            return bIsShow;
        }

        /// <summary>
        /// Looks up the initial camera settings by the room's scene id together with the MMO battle
        /// type.
        /// </summary>
        public DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType()
        {
            DictInitialSceneCamer.Model initialSceneCameraModel = DictDataManager.Instance.dictInitialSceneCamer.GetModelByBattleType(SceneManager.Instance.m_roomData.sceneID, (int)DictBattleTypeEnum.MMO);
            return initialSceneCameraModel;
        }
    }
}
