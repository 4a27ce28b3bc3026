/*
 * Receives server messages for the battle scene and turns them into engine players, hero commands
 * and scene events on the client. Most messages are wrapped in pooled NetWorkOperation records and
 * inserted into netOperationData in order of their time. While working is true and the scene type
 * is MMO, the Unity Update drains that whole queue each frame and sends each record, by
 * operationType, to an On* handler. Scene-entry and safe-reborn snapshots do not use the queue:
 * they clear it, remove every non-main player and treasure object, and rebuild the scene, with the
 * main hero swapped in through TotalExchangeSelfPlayer. The move, skill and ride handlers ask the
 * server once for data on a guid they do not know, and the class also sends CSRefreshImageData
 * requests describing appearance changes of the local player.
 */
using UnityEngine;
using CysaVel;
using CysaVel.PB;
using Battle.Engine;
using InputData = Battle.Engine.InputData;
using DeadExportData = CysaVel.PB.DeadExportData;
using System.Collections.Generic;
using System;

namespace Battle
{
    /// <summary>
    /// Init must run first, because every handler reads sceneManager. StartRunning registers the
    /// start-battle and exchange-hero scene events, and Release (through Stop) removes them.
    /// LeaveScene only drops cached data and clears working, so those registrations stay in place.
    /// </summary>
    public class SceneNetReceiveManager : MonoBehaviour
    {
        //PB-ENGINE---------------------------------------------
        protected bool working;
        private SceneManager sceneManager;
        /// <summary>
        /// SceneManager time of the last expiry sweep of requestGetRemotePlayersInfo. Because it
        /// starts at 0, the first sweep runs as soon as scene time passes
        /// requestPlayerDataWaitTime.
        /// </summary>
        private float updateRequestTimer = 0;
        private Vector3 sourcePos;
        private Vector3 targetPos;
        /// <summary>
        /// Supplies the pooled NetWorkOperation records queued here and the MoveCommond,
        /// SkillCommond and MoveAndSkillCommond objects handed to heroes. UpdateNetWorkOperation
        /// returns each record with UnSpwan after running it, and ClearCacheData calls UnSpwanAll.
        /// </summary>
        public PoolUtil poolUtil = new PoolUtil();

        
        /// <summary>
        /// Maps a guid that had no engine player to the SceneManager time its data request was
        /// sent. While an entry exists, further move, skill or ride messages for that guid send no
        /// new request. An entry goes when a reply rebuilds that known player, on the periodic
        /// expiry sweep, or in ClearCacheData.
        /// </summary>
        protected Dictionary<long, float> requestGetRemotePlayersInfo = new Dictionary<long, float>();
        /// <summary>
        /// Pending server operations, kept in ascending timer order by AddScenePlayerOperate and
        /// drained from the front by UpdateNetWorkOperation.
        /// </summary>
        private List<NetWorkOperation> netOperationData = new List<NetWorkOperation>();

        //------------------------------------------------------
        public void Init(SceneManager manager)
        {
            // Keeps the manager that every handler relies on, then calls NewObj with a count of 1
            // for each of the seven types this class spawns from the pool. working starts false,
            // so Update ignores the queue until OnStartWorking or OnSCEnterSceneChangeLine turns
            // it on.
            sceneManager = manager;
            working = false;

            poolUtil.NewObj<NetWorkOperation>(1);
            poolUtil.NewObj<Influence>(1);
            poolUtil.NewObj<InfluenceValues>(1);
            poolUtil.NewObj<ExportValue>(1);
            poolUtil.NewObj<MoveCommond>(1);
            poolUtil.NewObj<SkillCommond>(1);
            poolUtil.NewObj<MoveAndSkillCommond>(1);
        }

        /// <summary>
        /// 在逻辑层释放场景
        /// </summary>
        public void LeaveScene()
        {
            // Queued operations are discarded rather than run, and working is cleared so Update
            // stops draining. The scene-event listeners stay registered until Release.
            ClearCacheData();
            working = false;
        }
        

        /// <summary>
        /// Scene-event callback for the start-of-battle-running event. The message is ignored and
        /// only the working flag changes, which lets Update start draining operations that were
        /// queued before this point.
        /// </summary>
        protected void OnStartWorking(object msg)
        {
            working = true;
        }

        /// <summary>
        /// Registers the handlers for starting the battle and for a hero exchange requested by the
        /// scene side. Stop removes the same two delegates, so both lists must stay in step.
        /// </summary>
        public void StartRunning()
        {
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartWorking);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_ExchangeHero, OnExchangeHero);
        }

        void Stop()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartWorking);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_ExchangeHero, OnExchangeHero);
        }

        /// <summary>
        /// Unregisters the event handlers and stops processing, but leaves the queue, pool and
        /// request map as they are; LeaveScene is what empties them.
        /// </summary>
        public void Release()
        {
            Stop();
            working = false;
        }

        /// <summary>
        /// Queued records are dropped without running, and the pool is told to recover all spawned
        /// objects at once. Clearing the request map lets any guid be requested again straight
        /// away.
        /// </summary>
        private void ClearCacheData()
        {
            netOperationData.Clear();
            poolUtil.UnSpwanAll();
            requestGetRemotePlayersInfo.Clear();
        }

        /// <summary>
        /// Removes every player in the room's current battle list except the main player, plus
        /// every treasure view object. The scene layer is told with one hero-unload event and one
        /// object-unload event. Each scene-entry and safe-reborn handler calls this after
        /// ClearCacheData and before re-adding the snapshot.
        /// </summary>
        private void ClearSceneObjsWithoutMainPlayer()
        {
            SceneEvent_Battle_LogicToScene_HeroChange unloadHeroMsg = new SceneEvent_Battle_LogicToScene_HeroChange();
            List<EnginePlayer> allPlayers = new List<EnginePlayer>();
            // Iterates over a copy, because each OnObjDisAppear call below removes a player from
            // the battle while the loop is still running.
            allPlayers.AddRange(sceneManager.m_battleEngine.roomData.currrentBattleCellList);
            foreach (EnginePlayer cycleP in allPlayers)
            {
                // The main player's own EnginePlayer is kept here; it is swapped separately
                // through TotalExchangeSelfPlayer.
                if (cycleP == sceneManager.m_battleEngine.mainPlayerHero.player) continue;
                // A synthetic disappear message with time 0 sends each player through the same
                // removal path as a server disappear. Only players that OnObjDisAppear actually
                // destroyed add a hero guid to the batch.
                PlayerDisAppear chargeData = new PlayerDisAppear();
                chargeData.guid = cycleP.objGuid;
                chargeData.time = 0;
                if(OnObjDisAppear(chargeData,out var heroGuid))
                {
                    unloadHeroMsg.unloadHeroIds.Add(heroGuid);
                }
            }
            // The event is sent even when no hero was removed, in which case it carries an empty
            // unload list.
            SceneEventManager.SendEvent(unloadHeroMsg);

            SceneEvent_Battle_LogicToScene_ObjChange sceneObjMsg = new SceneEvent_Battle_LogicToScene_ObjChange();
            // Treasure objects exist only on the view side, so their keys are unloaded directly
            // without touching the engine.
            Dictionary<long, DragonTreasureViewObject> dragonTreasures = sceneManager.m_battleView.TreasureObjects;
            foreach (var cycleKV in dragonTreasures)
            {
                sceneObjMsg.unloadObjects.Add(cycleKV.Key);
            }
            SceneEventManager.SendEvent(sceneObjMsg);

        }

        /// <summary>
        /// 查询未知的交互玩家信息
        /// </summary>
        void UpdateRequestPlayerDataInfo()
        {
            //1,更新发送时间
            updateRequestTimer = SceneManager.Instance.time;
            //2,从缓存的信息中，移除超时的请求信息
            List<long> removeKeys = new List<long>();
            // Sweep for pending player-data requests: entries older than requestPlayerDataWaitTime
            // are dropped so the guid can be requested again. With a wait time of 3, a request
            // sent at 10 survives a sweep at 12 (age 2) and is removed by a sweep at 14 (age 4).
            // Keys are gathered first and removed in a second loop, because a Dictionary cannot be
            // changed while it is being enumerated.
            var cycleE = requestGetRemotePlayersInfo.GetEnumerator();
            while (cycleE.MoveNext())
            {
                if (SceneManager.Instance.time - cycleE.Current.Value > sceneManager.sceneConfigData.requestPlayerDataWaitTime)
                {
                   removeKeys.Add(cycleE.Current.Key);
                }
            }
            for (int index = 0; index < removeKeys.Count; index++)
            {
                requestGetRemotePlayersInfo.Remove(removeKeys[index]);
            }
        }


        /// <summary>
        /// Unity per-frame hook. The queue is drained only while working is true and the scene type
        /// is MMO. Operations queued in any other state wait in netOperationData until both
        /// conditions hold, or until ClearCacheData drops them.
        /// </summary>
        private void Update()
        {
            if (working == false)
                return;
            if (sceneManager.sceneType != SceneType.MMO)
                return;
            OrderUpdate();
        }
        
        /// <summary>
        /// Runs the request expiry sweep at most once per requestPlayerDataWaitTime. With a wait of
        /// 3 and the last sweep at 10, frames up to time 13 skip it, and the first frame after 13
        /// sweeps and resets the timer. The operation queue is drained on every frame regardless.
        /// </summary>
        void OrderUpdate()
        {
            //1.每隔一段时间，查询一次交互信息
            if (SceneManager.Instance.time - updateRequestTimer > sceneManager.sceneConfigData.requestPlayerDataWaitTime)
            {
                 UpdateRequestPlayerDataInfo();
            }
            //2.运作场景对象操作
             UpdateNetWorkOperation();
        }
        
        //推动处理事件
        /// <summary>
        /// 推动
        /// </summary>
        public void PushHeroAppearMsg(EngineHero hero)
        {
            // Each Push method wraps a single item in a new scene event and sends it at once;
            // nothing is batched or queued. Hero appear and disappear share the HeroChange event
            // type, filling loadHeros or unloadHeroIds.
            SceneEvent_Battle_LogicToScene_HeroChange load = new SceneEvent_Battle_LogicToScene_HeroChange();
            load.loadHeros.Add(hero);
            SceneEventManager.SendEvent(load);
        }
        /// <summary>
        /// 推动
        /// </summary>
        public void PushHeroDisAppearMsg(long heroGUID)
        {
            SceneEvent_Battle_LogicToScene_HeroChange unload = new SceneEvent_Battle_LogicToScene_HeroChange();
            unload.unloadHeroIds.Add(heroGUID);
            SceneEventManager.SendEvent(unload);
        }
        /// <summary>
        ///  场景事件扭转
        /// </summary>
        private void DelaySendEvtCB(object obj)
        {
            SceneEvent socEvt = obj as SceneEvent;
            SceneEventManager.SendEvent(socEvt);
        }
        
        /// <summary>
        /// Key-state and collect-state changes also travel in a HeroChange event, each in its own
        /// list. Be-attack changes use a separate event type.
        /// </summary>
        public void PushPlayerKeyStateChangeMsg(InputData.InputTreasureKeyStateData data)
        {
            SceneEvent_Battle_LogicToScene_HeroChange change = new SceneEvent_Battle_LogicToScene_HeroChange();
            change.keyStateChangeMsgs.Add(data);
            SceneEventManager.SendEvent(change);
        }

        public void PushPlayerCollectStateChangeMsg(InputData.InputPlayerCollectStateData data)
        {
            SceneEvent_Battle_LogicToScene_HeroChange change = new SceneEvent_Battle_LogicToScene_HeroChange();
            change.playerCollectStateChangeMsgs.Add(data);
            SceneEventManager.SendEvent(change);
        }

        public void PushPlayerBeAttackStateChangeMsg(InputData.InputTreasureBeAttackStateData data)
        {
            SceneEvent_Battle_LogicToScene_BeAttackStateChange change = new SceneEvent_Battle_LogicToScene_BeAttackStateChange();
            change.attackStateChanges.Add(data);
            SceneEventManager.SendEvent(change);
        }

        /// <summary>
        /// Treasure boxes, buff buildings and drop goods reach only the scene layer, through
        /// ObjChange events. Appearances, disappearances and pickups each fill their own list on
        /// that event.
        /// </summary>
        public void PushObjectAppearMsg(InputData.InputTreasureObjData data)
        {
            SceneEvent_Battle_LogicToScene_ObjChange obj = new SceneEvent_Battle_LogicToScene_ObjChange();
            obj.loadObjects.Add(data);
            SceneEventManager.SendEvent(obj);
        }
        public void PushObjectDisAppearMsg(long guid)
        {
            SceneEvent_Battle_LogicToScene_ObjChange obj = new SceneEvent_Battle_LogicToScene_ObjChange();
            obj.unloadObjects.Add(guid);
            SceneEventManager.SendEvent(obj);
        }

        public void PushBuffBuildingPickedMsg(long guid)
        {
            SceneEvent_Battle_LogicToScene_ObjChange obj = new SceneEvent_Battle_LogicToScene_ObjChange();
            obj.pickedBuildings.Add(guid);
            SceneEventManager.SendEvent(obj);
        }

        /// <summary>
        /// 按时间轴取出order，并执行
        /// </summary>
        public void UpdateNetWorkOperation()
        {
            // Drains the whole queue on every call. index never advances, and each pass handles
            // and removes the front record, so every record runs in timer order within a single
            // frame, including records whose time has not been reached. Each record's msg is cast
            // with 'as' to the type expected for its operationType and passed to the matching On*
            // handler. A type with no case is simply recycled.
            if (netOperationData.Count <= 0)
                return;
            double head = netOperationData[0].timer;
            int cycleNums = 0;
            for (int index = 0; index < netOperationData.Count;)
            {
                double headTime = netOperationData[0].timer;
                cycleNums ++;
                // The record is held in a local so it can go back to the pool and leave the list
                // even when its handler throws.
                NetWorkOperation recoverObj = netOperationData[index];
                try
                {
                    switch (netOperationData[index].operationType)
                    {
                        case NetOperationType.MOVE:
                            OnMoveOperate(netOperationData[index].msg as MoveOperate);
                            break;
                        case NetOperationType.PLAYER_APPEAR:
                            OnPlayerAppear(netOperationData[index].msg as PlayerAppear, out EnginePlayer apPlayer);
                            break;
                        case NetOperationType.OTHER_PLAYER_APPEAR:
                            OnOtherPlayerAppear(netOperationData[index].msg as SceneOtherPlayerAppear, out EnginePlayer apOtherPlayer);
                            break;
                        case NetOperationType.MONSTER_APPEAR:
                            OnMonsterAppear(netOperationData[index].msg as MonsterAppear, out EnginePlayer apMonster);
                            break;
                        case NetOperationType.BOX_APPEAR:
                            OnTreasureBoxAppear(netOperationData[index].msg as TreasureBoxAppear);
                            break;
                        case NetOperationType.BULDING_APPEAR:
                            OnTreasureBuildingAppear(netOperationData[index].msg as TreasureBuffBuildingAppear);
                            break;
                        case NetOperationType.DROP_APPEAR:
                            OnTreasureDropGoodsAppear(netOperationData[index].msg as DropGoodsAppear);
                            break;
                        case NetOperationType.KEY_STATE_CHANGE:
                            OnTreasureKeyStateChange(netOperationData[index].msg as TreasureKeyStateChange);
                            break;
                        case NetOperationType.BE_ATTACK_STATE_CHANGE:
                            OnTreasureBeAttackStateChange(netOperationData[index].msg as TreasureAttackStateChange);
                            break;
                        case NetOperationType.BUFF_BUILDING_PICKED:
                            OnTreasureBuffBuildingPickedChange(netOperationData[index].msg as TreasureBuffBuildingBeenPicked);
                            break;
                        case NetOperationType.PLAYER_COLLECT_STATE_CHANGE:
                            OnPlayerCollectStateChange(netOperationData[index].msg as PlayerCollectStateChange);
                            break;
                        case NetOperationType.COPY_MONSTER_APPEAR:
                            OnCopyMonsterAppear(netOperationData[index].msg as CopyMonsterAppear, out EnginePlayer apCopyMonster);
                            break;
                        case NetOperationType.NPC_APPEAR:
                            OnNpcAppear(netOperationData[index].msg as NpcAppear, out EnginePlayer apNpc);
                            break;
                        case NetOperationType.COUNTRY_fLAG_APPEAR:
                            OnCountryFlagAppear(netOperationData[index].msg as WarFlagAppear, out EnginePlayer apFlag);
                            break;
                        case NetOperationType.COUNTRY_fLAG_CHANGE:
                            OnFlagExchangeCamp(netOperationData[index].msg as WarFlagChangeCountry);
                            break;
                        case NetOperationType.COUNTRY_WEAPON_APPEAR:
                            OnCountryWeaponAppear(netOperationData[index].msg as WarWeaponAppear, out EnginePlayer apWeapon);
                            break;
                        case NetOperationType.SumData_Appear:
                            OnSumAppear(netOperationData[index].msg as SummonAppear, out EnginePlayer apSummon);
                            break;
                        case NetOperationType.OBJ_DISAPPEAR:
                            // A disappear either removes a known non-main engine player and pushes
                            // a hero unload with that hero's guid, or, for any other guid, pushes
                            // an object unload with the message guid. That second path covers
                            // treasure objects, which exist only on the view side.
                            PlayerDisAppear disAppear = netOperationData[index].msg as PlayerDisAppear;
                            if (OnObjDisAppear(disAppear, out var deaId))
                            {
                                PushHeroDisAppearMsg(deaId);
                            }
                            else
                            {
                                PushObjectDisAppearMsg(disAppear.guid);
                            }
                            break;
                        case NetOperationType.REALATTACK:
                            OnRealAttackOperation(netOperationData[index].msg as PlayerHeroStartSkillOperation);
                            break;
                        case NetOperationType.DEAD_EXPORT:
                            // DEAD_EXPORT records carry AttributeEventData and go to the death
                            // handling in OnNetAttributeChange.
                            OnNetAttributeChange(netOperationData[index].msg as AttributeEventData);
                            break;
                        case NetOperationType.BATTLE_ONCE_EXPORT:
                            // BATTLE_ONCE_EXPORT records are queued with timer long.MaxValue, so
                            // within a drain they come after every record that has a real timer.
                            OnSCCastExport(netOperationData[index].msg as SCBattleOneCastData);
                            break;
                        case NetOperationType.RIDE:
                            OnRideOperation(netOperationData[index].msg as RideHorseOperate);
                            break;
                        case NetOperationType.MONSTER_REBORN:
                            OnMonsterReborn(netOperationData[index].msg as MonsterReborn);
                            break;
                        case NetOperationType.PLAYER_REBORN:
                            OnPlayerReborn(netOperationData[index].msg as PlayerReborn);
                            break;
                        case NetOperationType.COUNTRY_WEAPON_REBON:
                            OnCountryWeaponReborn(netOperationData[index].msg as WarWeaponAppear);
                            break;
                        case NetOperationType.COUNTRY_BATTLE_ORDER:
                            // Only the warCommand string of a WarCommand is used; it is passed on
                            // to the country-battle UI handler.
                            WarCommand warOrder = netOperationData[index].msg as WarCommand;
                            OnAddCountryOrder(warOrder.warCommand);
                            break;
                        case NetOperationType.PlayerData_Refresh:
                            OnPlayerDataUpdate(netOperationData[index].msg as RefreshPlayerData);
                            break;
                        case NetOperationType.Bubble:
                            OnPlayerBubble(netOperationData[index].msg as MonsterBubbleOperate);
                            break;
                        case NetOperationType.PLAYER_SKILL_INTERRUPT:
                            OnPlayerSkillInterrupt(netOperationData[index].msg as SkillInterrupt);
                            break;
                        case NetOperationType.PLAYER_SKILL_OPERATE_FAIL:
                            OnPlayerSkillOperateFail(netOperationData[index].msg as SCPlayerSkillOperateFail);
                            break;
                        case NetOperationType.OBSTACLE_STATE_CHANGE:
                            OnObstacleStateChange(netOperationData[index].msg as SCObstacleStateChange);
                            break;
                    }
                }catch (Exception e)
                {
                    // A throwing handler is only logged, and the rest of the queue still runs this
                    // frame.
                    E_Debug.Error(e);
                }
               
                // Recycling happens before RemoveAt(index). Since index stays 0, the next record
                // moves into the front slot.
                poolUtil.UnSpwan<NetWorkOperation>(ref recoverObj);
                netOperationData.RemoveAt(index);
     
            }
            poolUtil.Log();
        }
        
        //处理服务器发来的运动协议
        public void OnMoveOperate(MoveOperate data)
        {
            //出现攻击确认警告
            //1.主角
            if (data.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
                return;
            // Applies movement to remote heroes only; the main hero's own movement is never
            // corrected from this message. An unknown guid triggers a single data request (see
            // requestGetRemotePlayersInfo), and the move itself is discarded, not retried.
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                if (requestGetRemotePlayersInfo.ContainsKey(data.guid) == false)
                {
                    requestGetRemotePlayersInfo[data.guid] = SceneManager.Instance.time;
                    SceneNetSendManager.SendCSRequestPlayerData(data.guid,data.time);
                }

                return;
            }
            EngineHero hero = player.mainHero;
            // The target keeps the hero's current height; only X and Z come from the server.
            this.targetPos = new Vector3(data.nextPosX, hero.LocalPosition.y, data.nextPosZ);
            // remoteActiveTime records when this hero last received a server operation. The skill
            // and ride handlers set it too.
            hero.remoteActiveTime = SceneManager.Instance.time;
            // The facing to end on is normalised with Y forced to 0 and is also stored as an Euler
            // angle. It is used below whenever the hero is snapped.
            hero.saveSynclogicTargetDir = (new Vector3(data.targetDirx, 0, data.targetDirz)).normalized;
            hero.saveSynclogicTargetEuler = CommonUtil.VectorTEuler(hero.saveSynclogicTargetDir);
            // The previous move direction is kept so the code can tell a hero that has just
            // started moving (zero before, non-zero now) from one that is already walking.
            Vector3 source_movedir = hero.syncMoveTargetDir;
            hero.syncMoveTargetDir = (new Vector3(data.moveDirx, 0, data.moveDirz)).normalized;
            // syncPathTargetPos receives the collision-checked target, while saveSyncPathTargetPos
            // keeps the raw server point. The distance below is measured to the checked point and
            // ignores height.
            CommonUtil.PositionOnMoveCollideValidate(targetPos,out hero.syncPathTargetPos);
            hero.saveSyncPathTargetPos = targetPos;
            hero.moveStartTime = data.moveStartTime;
            float dis = CommonUtil.SqrtDistanceNoY(hero.LocalPosition, hero.syncPathTargetPos);

            // Age of the move relative to server time, taken as an absolute value so a start time
            // slightly in the future also counts as fresh. A move older than the timeout skips
            // smoothing and jumps straight to the target.
            float timeout = Mathf.Abs(ServerTimerTool.ServerUtcNow - data.moveStartTime);
            if (timeout <= sceneManager.sceneConfigData.skillAndReleaseAndMoveTimeout)
            {
                // For MMO_OTHER heroes the distance picks the response. Beyond
                // serverDirectlyChangePosSqrtSpace the hero snaps to the target. Otherwise a
                // MoveCommond replaces any existing Move command, with a speed boost when the
                // distance is also beyond serverDirectlyAcceSpeedSqrtSpace.
                if (hero.aiClass == AIClass.MMO_OTHER)
                {
                    if (dis > sceneManager.sceneConfigData.serverDirectlyChangePosSqrtSpace)
                    {
                        hero.LocalPosition = hero.syncPathTargetPos;
                        hero.Forward = hero.saveSynclogicTargetDir;
                    }
                    else
                    {
                        var moveCommond = poolUtil.Spwan<MoveCommond>();
                        moveCommond.InitData(hero, CommonType.Move);
                        if (dis > sceneManager.sceneConfigData.serverDirectlyAcceSpeedSqrtSpace)
                        {
                            // Catch-up speed is the base move speed plus sqrt(dis / threshold).
                            // With a threshold of 1 and dis of 4, a base speed of 5 becomes 7.
                            // This branch requires dis above a positive threshold, so the bonus is
                            // always above 1.
                            moveCommond.moveSpeed = hero.heroAttribtueManager.moveSpeed.value + Mathf.Sqrt(dis / sceneManager.sceneConfigData.serverDirectlyAcceSpeedSqrtSpace);
                            moveCommond.syncMoveType = MoveCommond.SyncMoveType.PosDirMove;
                        }
                        else if (source_movedir == Vector3.zero && hero.syncMoveTargetDir != Vector3.zero)
                        {
                            moveCommond.moveSpeed = hero.heroAttribtueManager.moveSpeed.value;
                            moveCommond.syncMoveType = MoveCommond.SyncMoveType.DirMove;
                        }
                        else if (hero.syncMoveTargetDir != Vector3.zero)
                        {
                            //同向判定
                            Vector3 pathDir = hero.syncPathTargetPos - hero.LocalPosition;
                            float dot = Vector3.Dot(pathDir, hero.syncMoveTargetDir);
                            if (dot > 0)
                            {
                                moveCommond.moveSpeed = hero.heroAttribtueManager.moveSpeed.value;
                                moveCommond.syncMoveType = MoveCommond.SyncMoveType.DirMove;
                            }
                            else
                            {
                                moveCommond.moveSpeed = hero.heroAttribtueManager.moveSpeed.value;
                                moveCommond.syncMoveType = MoveCommond.SyncMoveType.PosDirMove;
                            }
                        }
                        else
                        {
                            // A zero move direction means the server reports the hero stopping, so
                            // it walks to the target position at base speed.
                            moveCommond.moveSpeed = hero.heroAttribtueManager.moveSpeed.value;
                            moveCommond.syncMoveType = MoveCommond.SyncMoveType.PosDirMove;
                        }
                        // Only one Move command is kept: the old one is deleted before the new
                        // pooled one is added. AIActive is set so the hero's AI acts on it.
                        hero.heroInterface.DeleteCommond(CommonType.Move);
                        hero.heroInterface.AddCommond(moveCommond);
                        hero.AIActive = true;
                    }
                }
                else
                {
                    // Heroes of any other AI class switch to MOVE_TO_TARGET_POS and use the sync
                    // fields set above. A distance at or below 0.0001 only updates facing.
                    if (dis > 0.0001f)
                    {
                        hero.AIActive = true;
                        hero.heroInterface.SwitchState(HeroState.MOVE_TO_TARGET_POS);
                    }
                    else
                        hero.Forward = hero.saveSynclogicTargetDir;
                }
            }
            else
            {
                // Stale move: position and facing are set directly from the server target.
                hero.LocalPosition = hero.syncPathTargetPos;
                hero.Forward = hero.saveSynclogicTargetDir;
            }
        }
        //处理进入场景的玩家
        public bool OnOtherPlayerAppear(SceneOtherPlayerAppear data, out EnginePlayer player)
        {
            // All the appear handlers follow this pattern. The main hero's guid is refused. The
            // message is converted to InputPlayerData before the duplicate check. A guid already
            // in the engine is rebuilt from the new data through
            // TotalExchangeOtherPlayerByAppearError, returning false with a null player. A new
            // guid goes through AddAndPushEnginePlayer, and its result is returned.
            if (data.playerData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.playerData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.playerData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }
        /// <summary>
        /// Same flow as OnOtherPlayerAppear, for a PlayerAppear message.
        /// </summary>
        public bool OnPlayerAppear(PlayerAppear data, out EnginePlayer player)
        {
            if (data.playerData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.playerData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.playerData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }
        /// <summary>
        /// Same flow for monsters, using monsterData.
        /// </summary>
        public bool OnMonsterAppear(MonsterAppear data, out EnginePlayer player)
        {
            if (data.monsterData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.monsterData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.monsterData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        /// <summary>
        /// Treasure-scene objects never become engine players. Their data is converted and
        /// announced to the scene layer, and the result is always true.
        /// </summary>
        public bool OnTreasureBoxAppear(TreasureBoxAppear data)
        {
            InputData.InputTreasureObjData ip = DataUtil.GetInputTreasureObjData(data.treasureBox);
            return AddAndPushEngineObject(ip);
        }

        public bool OnTreasureBuildingAppear(TreasureBuffBuildingAppear data)
        {
            InputData.InputTreasureObjData ip = DataUtil.GetInputTreasureObjData(data.treasureBuffBuilding);
            return AddAndPushEngineObject(ip);
        }

        public bool OnTreasureDropGoodsAppear(DropGoodsAppear data)
        {
            InputData.InputTreasureObjData ip = DataUtil.GetInputTreasureObjData(data.dropGoods);
            return AddAndPushEngineObject(ip);
        }

        /// <summary>
        /// The change is converted and forwarded as a scene event; this always returns true.
        /// </summary>
        public bool OnTreasureKeyStateChange(TreasureKeyStateChange data)
        {
            InputData.InputTreasureKeyStateData change = DataUtil.GetInputTreasureKeyStateData(data);
            ChangeTreasurePlayerKeyState(change);
            return true;
        }

        public bool OnTreasureBeAttackStateChange(TreasureAttackStateChange data)
        {
            InputData.InputTreasureBeAttackStateData change = DataUtil.GetInputTreasureBeAttackStateData(data);
            ChangeTreasurePlayerBeAttackState(change);
            return true;
        }

        public bool OnTreasureBuffBuildingPickedChange(TreasureBuffBuildingBeenPicked building)
        {
            ChangeTreasureBuffBuildingPickedState(building.guid); 
            return true;
        }

        public bool OnPlayerCollectStateChange(PlayerCollectStateChange data)
        {
            // Collect-state changes are ignored for the main hero and for guids with no engine
            // player. Only a known other player's change is converted and forwarded.
            if (data.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                return false;
            }
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.guid) == null)
            {
                return false;
            }
            InputData.InputPlayerCollectStateData change = DataUtil.GetPlayerCollectStateData(data);
            ChangePlayerCollectState(change);
            return true;
        }
        public bool OnCopyMonsterAppear(CopyMonsterAppear data, out EnginePlayer player)
        {
            if (data.copyMonster.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            // Sets the room's current wave from the message before the duplicate check, so a
            // duplicate copy monster still moves it; waveId 3 gives currentOrder 2. The conversion
            // overload also outputs a monster model, which is not used here.
            SceneManager.Instance.m_battleEngine.roomData.currentOrder = data.waveId-1;
            var ip = DataUtil.GetInputPlayerData(data.copyMonster, out var monster);
            
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.copyMonster.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        
        public bool OnNpcAppear(NpcAppear data, out EnginePlayer player)
        {
            if (data.npcData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.npcData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.npcData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        public bool OnCountryFlagAppear(WarFlagAppear data, out EnginePlayer player)
        {
            if (data.flagData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.flagData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.flagData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        public bool OnCountryWeaponAppear(WarWeaponAppear data, out EnginePlayer player)
        {
            if (data.weaponData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.weaponData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.weaponData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        public bool OnSumAppear(SummonAppear data, out EnginePlayer player)
        {
            // A summon message without summonData is ignored. Summons are converted with
            // GetSummonData instead of GetInputPlayerData.
            if (data.summonData == null)
            {
                player = null;
                return false;
            }
            
            if (data.summonData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                player = null;
                return false;
            }
            InputData.InputPlayerData ip = DataUtil.GetSummonData(data.summonData);
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.summonData.guid) != null)
            {
                TotalExchangeOtherPlayerByAppearError(ip);
                player = null;
                return false;
            }
            return AddAndPushEnginePlayer(ip, out player);
        }

        //处理离开场景的玩家
        public bool OnObjDisAppear(PlayerDisAppear data, out long heroGUID)
        {
            // Returns true, with the removed player's main hero guid, only when the guid belongs
            // to a known non-main engine player. Otherwise heroGUID is -1 and nothing changes.
            // Callers treat false as a cue to fall back to an object unload or to skip the hero
            // unload.
            if (data.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                heroGUID = -1;
                return false;
            }
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                heroGUID = -1;
                return false;
            }
            // The hero guid is read before Destroy and PlayerExitBattle, because the scene layer
            // needs it to unload the view.
            heroGUID = player.mainHero.guid;
            player.Destroy();
            sceneManager.m_battleEngine.roomData.PlayerExitBattle(player);
            return true;
        }

        /// <summary>
        /// For the main hero, only passive-kind skills matter here: the current skill is
        /// interrupted and the next combo step is cast locally. For other heroes the remote skill
        /// is queued or played, after first requesting data for an unknown guid in the same way as
        /// OnMoveOperate.
        /// </summary>
        public void OnRealAttackOperation(PlayerHeroStartSkillOperation data)
        {
            //1.主角
            if (data.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
            {
                EngineHero hero = sceneManager.m_battleEngine.mainPlayerHero;
                DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(data.skillId);
                if (model == null) return;
                if (model.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    hero.heroSkillManager.currentSkill.Interrupt();
                    hero.heroSkillManager.clickedSkillId = data.skillId;
                    EngienSkill skill = hero.heroSkillManager.skills[hero.heroSkillManager.requestSkillId];
                    EngienSkill nextSkill;
                    // If the requested skill shares a combo chain (concludeSkillId) with the skill
                    // just interrupted, the next combo skill after that skill is cast. Otherwise
                    // the next skill comes after the entry at position autoComboSkillIndex - 1 in
                    // the requested chain's combo list; an index of 2 uses the entry at position
                    // 1.
                    if (skill.modelData.concludeSkillId == hero.heroSkillManager.currentSkill.modelData.concludeSkillId)//连击
                    {
                        nextSkill = hero.heroSkillManager.GetNextComboSkill(hero.heroSkillManager.currentSkill);
                    }
                    else//连击失败
                    {
                        int skillIndex = hero.heroSkillManager.autoComboSkillIndex[skill.modelData.concludeSkillId];
                        EngienSkill fristComboSkill = hero.heroSkillManager.comboSkills[skill.modelData.concludeSkillId][skillIndex - 1];
                        nextSkill = hero.heroSkillManager.GetNextComboSkill(fristComboSkill);
                    }
                    hero.PassitiveCastSkill(nextSkill);
                }
                return;
            }
            //2.查询其他玩家
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            
            if (player == null)
            {
                if (requestGetRemotePlayersInfo.ContainsKey(data.guid) == false)
                {
                    requestGetRemotePlayersInfo[data.guid] = SceneManager.Instance.time;
                    SceneNetSendManager.SendCSRequestPlayerData(data.guid,data.time);
                }
                return;
            }
            
            EngineHero targetHero = player.mainHero;
            DictHeroSkill.Model hero_skill_model = DictDataManager.Instance.dictHeroSkill.GetModel(data.skillId);
            if (hero_skill_model == null) return;
            targetHero.remoteActiveTime = SceneManager.Instance.time;
            // Total skill duration is before + animation + after time, and a skill already
            // released for at least that long is dropped. For example, 0.2 + 0.5 + 0.3 = 1.0, so a
            // releasedTime of 1.2 is ignored while 0.8 is played. A total of 0 disables the check.
            double pretime   = (hero_skill_model.afterTime + hero_skill_model.animationTime + hero_skill_model.beforceTime);
            if (pretime > 0 &&
                data.releasedTime >= pretime) return;
            // Remote heroes get skills on demand: a skill missing from the hero's table is added
            // from the dictionary model before any command refers to it.
            if (!targetHero.heroSkillManager.skills.ContainsKey(hero_skill_model.id))
            {
                HeroSkillManager.AddRemoteSkill(targetHero, hero_skill_model);
            }

            // The skill position keeps the hero's height. The facing comes from the server Euler Y
            // and is stored for the sync logic.
            Vector3 nextTargetPos = new Vector3(data.scenePosition.posX, targetHero.LocalPosition.y, data.scenePosition.posZ);
            Vector3 nextTargetDir = CommonUtil.EulerTVector(data.scenePosition.eulerY);
            targetHero.saveSynclogicTargetDir = nextTargetDir;
            targetHero.saveSynclogicTargetEuler = CommonUtil.VectorTEuler(targetHero.saveSynclogicTargetDir);

            // The locked target is null when its guid is unknown, and the command or cast then has
            // no lock target.
            EnginePlayer lockEnemy = sceneManager.m_battleEngine.GetPlayerByGuid(data.lockEnemyGuid);
            EngineHero target = null;
            if (lockEnemy != null)
            {
                target = lockEnemy.mainHero;
            }
            // Unlike a stale move, a skill older than skillAndReleaseAndMoveTimeout is dropped
            // entirely, after the facing update above.
            float timeout = Mathf.Abs(ServerTimerTool.ServerUtcNow - data.skillStartTime);
            if (timeout <= sceneManager.sceneConfigData.skillAndReleaseAndMoveTimeout)
            {
                if (targetHero.aiClass == AIClass.MMO_OTHER)
                {
                

                    float dis = CommonUtil.SqrtDistanceNoY(targetHero.LocalPosition, nextTargetPos);
                    // For MMO_OTHER heroes, a distance from serverMoveRangeSqrtSapce up to
                    // serverDirectlyChangePosSqrtSpace (both inclusive) queues a combined
                    // move-and-skill command, so the hero walks into place first. Anything nearer
                    // or farther queues a plain skill command. Either way the pending Move command
                    // is removed.
                    if (dis >= sceneManager.sceneConfigData.serverMoveRangeSqrtSapce && dis <= sceneManager.sceneConfigData.serverDirectlyChangePosSqrtSpace)
                    {
                        var moveCommond = poolUtil.Spwan<MoveAndSkillCommond>();
                        moveCommond.InitData(targetHero, CommonType.MoveAndSkill);
                        moveCommond.skillID = data.skillId;
                        moveCommond.skillPos = nextTargetPos;
                        moveCommond.skillForward = nextTargetDir;
                        // Catch-up speed uses the same formula as OnMoveOperate: base speed plus
                        // sqrt(dis / serverDirectlyAcceSpeedSqrtSpace).
                        moveCommond.moveSpeed = targetHero.heroAttribtueManager.moveSpeed.value + Mathf.Sqrt(dis / sceneManager.sceneConfigData.serverDirectlyAcceSpeedSqrtSpace);
                        moveCommond.seedTime = data.seedTime;
                        moveCommond.lockTarget = target;
                        targetHero.heroInterface.DeleteCommond(CommonType.Move);
                        targetHero.heroInterface.AddCommond(moveCommond);
                        
                    }
                    else
                    {
                        var skillCommond = poolUtil.Spwan<SkillCommond>();

                        skillCommond.InitData(targetHero, CommonType.Skill);
                        skillCommond.skillID = data.skillId;
                        skillCommond.startSkillTime = data.releasedTime;
                        skillCommond.skillPos = nextTargetPos;
                        skillCommond.skillForward = nextTargetDir;
                        // The skill command carries the distance to its cast position and the
                        // start offset from releasedTime, which the move-and-skill command does
                        // not.
                        skillCommond.skillPosSqrDis2LocalPos = dis;
                        skillCommond.seedTime = data.seedTime;
                        skillCommond.lockTarget = target;
                        targetHero.heroInterface.DeleteCommond(CommonType.Move);
                        targetHero.heroInterface.AddCommond(skillCommond);
                    }
                
                    targetHero.AIActive = true;
                }
                else
                {
                    float dis = CommonUtil.SqrtDistanceNoY(targetHero.LocalPosition, nextTargetPos);
                    // Other heroes cast immediately. If they are at least serverMoveRangeSqrtSapce
                    // away, a short move event in the horizontal direction of the cast point runs
                    // alongside the cast and replaces any earlier remote move event.
                    if (dis >= sceneManager.sceneConfigData.serverMoveRangeSqrtSapce)
                    {
                        Vector3 dir = nextTargetPos - targetHero.LocalPosition;
                        dir.y = 0;
                        dir.Normalize();
                        sceneManager.m_battleEngine.heroMoveEventManager.Delete(ref targetHero.remoteSyncMoveLogic);
                        // The move event is given 0.3f and a speed of sqrt(dis) / 0.3f; with dis
                        // 0.36 that is 0.6 / 0.3 = 2.
                        targetHero.remoteSyncMoveLogic = sceneManager.m_battleEngine.heroMoveEventManager.CreateEvent(
                            targetHero,
                            dir,
                            0.3f,
                            Mathf.Sqrt(dis) / 0.3f, true, true);
                    }
                    targetHero.Forward = nextTargetDir;
                    targetHero.CastRemoteSkill(
                            targetHero.heroSkillManager.skills[data.skillId],
                            target, data.releasedTime, data.seedTime);
                }

            }


        }
        /// <summary>
        /// Updates ride state for a known hero and tells the scene layer, passing on the raw
        /// rideOrNot and horseId. Any non-zero rideOrNot counts as riding. An unknown guid triggers
        /// the same one-time data request as move and skill messages, and the ride is dropped.
        /// </summary>
        public void OnRideOperation(RideHorseOperate data)
        {
            //1.查询其他玩家
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                if (requestGetRemotePlayersInfo.ContainsKey(data.guid) == false)
                {
                    requestGetRemotePlayersInfo[data.guid] = SceneManager.Instance.time;
                    SceneNetSendManager.SendCSRequestPlayerData(data.guid,data.time);
                }
                return;
            }
            EngineHero hero = player.mainHero;
            hero.remoteActiveTime = SceneManager.Instance.time;
            hero.PlayerRideChange(data.rideOrNot == 0 ? false : true);
            SceneEvent_LogicToScene_Ride eventRide = new SceneEvent_LogicToScene_Ride();
            eventRide.heroGUID = hero.guid;
            eventRide.horseId = data.horseId;
            eventRide.rideOrNot = data.rideOrNot;
            SceneEventManager.SendEvent(eventRide);
        }
        
        /// <summary>
        /// Marks each known dead guid's hero as dead in the engine and sends one dead event listing
        /// their hero guids. Unknown guids are skipped, so the event can be sent with an empty
        /// list. A message without dead guids sends nothing.
        /// </summary>
        public void OnNetAttributeChange(AttributeEventData onceData)
        {
            //1.死亡提交
            if (onceData.deadGUIDS.Count > 0)
            {
                SceneEvent_LogicToScene_HeroDeadEvent dead = new SceneEvent_LogicToScene_HeroDeadEvent();
                foreach (long curGuid in onceData.deadGUIDS)
                {
                    EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(curGuid);
                    if (player == null) continue;
                    EngineHero hero = player.mainHero;
                    hero.MMODead();
                    dead.heroGUID.Add(hero.guid);
                }
                SceneEventManager.SendEvent(dead);
            }

        }

        /// <summary>
        /// True when any death recorded in this cast result is the main player's.
        /// </summary>
        private bool DetectMainHeroDeadWithOnceCastData(BattleOneCastData onceData)
        {
            foreach (DeadExportData deadValue in onceData.attributeDataExports.deads)
            {
                if (deadValue.deadGUID == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 一次技能释放表现，转给多次技能释放
        /// </summary>
        private void OnSCCastExport(SCBattleOneCastData data)
        {
            // Splits a batch of cast results between immediate application through
            // OnSCCastExport(BattleOneCastData) and attachment to a remote hero's skill with
            // AddBattleOnceCastData, so the effects can play in step with that skill. These are
            // applied at once: stale results, results without a caster guid or skill id,
            // buff-driven results, the main hero's own casts, results that kill the main hero,
            // unknown casters or skills, and any skill the hero has no queued skill command for.
            foreach (var onceData in data.battleOneCastDatas)
            {
                if (Mathf.Abs(ServerTimerTool.ServerUtcNow - onceData.serverTime) > sceneManager.sceneConfigData.skillAndReleaseAndMoveTimeout)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                if (onceData.guid <= 0)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                if (onceData.skillId <= 0)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                if (onceData.buffGuid > 0)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                if (onceData.guid == sceneManager.m_battleEngine.mainPlayerHero.player.objGuid)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                if (DetectMainHeroDeadWithOnceCastData(onceData))
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(onceData.guid);
                if (player == null)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                DictHeroSkill.Model hero_skill_model = DictDataManager.Instance.dictHeroSkill.GetModel(onceData.skillId);
                if (hero_skill_model == null)
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                EngineHero targetHero = player.mainHero;
                // The remote skill is added before the command check below, so even a result
                // applied at once leaves the skill registered on the hero.
                if (!targetHero.heroSkillManager.skills.ContainsKey(hero_skill_model.id))
                {
                    HeroSkillManager.AddRemoteSkill(targetHero, hero_skill_model);
                }

                if (!targetHero.heroInterface.IsHasSkillCommond(hero_skill_model.id))
                {
                    OnSCCastExport(onceData);
                    continue;
                }

                // A result with a release id waits on that cast unless the cast is missing or
                // already CASTING. A result without one waits unless the skill is already running
                // (skilling).
                if (onceData.releaseId > 0)
                {
                    SkillCast skillCast = targetHero.heroSkillManager.skills[hero_skill_model.id].GetDefaultSkillCastByID(onceData.releaseId);
                    if (skillCast == null)
                    {
                        OnSCCastExport(onceData);
                    }
                    else if (skillCast.castStage == SkillCast.CastStage.CASTING)
                    {
                        OnSCCastExport(onceData);
                    }
                    else
                    {
                        targetHero.heroSkillManager.skills[hero_skill_model.id].AddBattleOnceCastData(onceData);
                    }
                }
                else
                {
                    if (targetHero.heroSkillManager.skills[hero_skill_model.id].skilling)
                    {
                        OnSCCastExport(onceData);
                    }
                    else
                    {
                        targetHero.heroSkillManager.skills[hero_skill_model.id].AddBattleOnceCastData(onceData);
                    }
                }
                
            }
        }
        /// <summary>
        /// Applies one cast result immediately: engine state first, then the battle view, then a
        /// scene event carrying the same data.
        /// </summary>
        public void OnSCCastExport(BattleOneCastData onceData)
        {
            sceneManager.m_battleEngine.MMOSkillExport(onceData);
            sceneManager.m_battleView.OnMMOBattleSkillExport(onceData);
            Battle_ServerToClient_MmoSkillExport output = new Battle_ServerToClient_MmoSkillExport();
            output.m_data = onceData;
            SceneEventManager.SendEvent(output);
        }
        
        /// <summary>
        /// An unknown monster is added fresh from the reborn data. A known one keeps its engine
        /// player: its data is updated in place, it is revived, and a reborn event announces it.
        /// </summary>
        public void OnMonsterReborn(MonsterReborn data)
        {
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.monsterData.guid);
            if (player == null)
            {
                InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.monsterData);
                AddAndPushEnginePlayer(ip, out _);
                return;
            }
            
            InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(data.monsterData);
            player.SimpleUpdatePlayerData(inputPlayerData);
            player.mainHero.ReBorn();
            SceneEvent_LogicToScene_HeroReboen reborn = new SceneEvent_LogicToScene_HeroReboen();
            reborn.heroGUID = player.mainHero.guid;
            SceneEventManager.SendEvent(reborn);
        }
        
        /// <summary>
        /// A reborn player is never revived in place: a known one is rebuilt through
        /// TotalExchangeOtherPlayer, and an unknown one is added.
        /// </summary>
        public void OnPlayerReborn(PlayerReborn data)
        {
            if (data.scenePlayer != null)
            {
                if (sceneManager.m_battleEngine.GetPlayerByGuid(data.scenePlayer.guid) == null)
                {
                    //不存在就直接增加玩家
                    InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.scenePlayer);
                    AddAndPushEnginePlayer(ip, out _);
                    return;
                }

                InputData.InputPlayerData ip2 = DataUtil.GetInputPlayerData(data.scenePlayer);
                TotalExchangeOtherPlayer(ip2);
            }

            if (data.sceneOtherPlayer != null)
            {
                if (sceneManager.m_battleEngine.GetPlayerByGuid(data.sceneOtherPlayer.guid) == null)
                {
                    //不存在就直接增加玩家
                    InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.sceneOtherPlayer);
                    AddAndPushEnginePlayer(ip, out _);
                    return;
                }

                InputData.InputPlayerData ip2 = DataUtil.GetInputPlayerData(data.sceneOtherPlayer);
                TotalExchangeOtherPlayer(ip2);
            }
        }
        
        /// <summary>
        /// A reborn war weapon is added if unknown and otherwise rebuilt from the new data.
        /// </summary>
        public void OnCountryWeaponReborn(WarWeaponAppear data)
        {
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.weaponData.guid) == null)
            {
                InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.weaponData);
                AddAndPushEnginePlayer(ip, out _);
                return;
            }
            
            InputData.InputPlayerData ip2 = DataUtil.GetInputPlayerData(data.weaponData);
            TotalExchangeOtherPlayer(ip2);
        }
        
        /// <summary>
        /// War orders go to the country-battle UI handler if one is registered; otherwise they are
        /// dropped.
        /// </summary>
        public void OnAddCountryOrder(string command)
        {
            if (UII_CountryBattleInfo.s_orderHandler != null)
            {
                UII_CountryBattleInfo.s_orderHandler(command);
            }
        }
        
        /// <summary>
        /// A flag changing country is removed and then created again from the new data. The hero
        /// unload is pushed only if a flag was actually removed. An unknown flag is simply added,
        /// and one that could not be removed stays as it was.
        /// </summary>
        public void OnFlagExchangeCamp(WarFlagChangeCountry data)
        {
        
            PlayerDisAppear disAppear = new PlayerDisAppear();
            disAppear.guid = data.flagData.guid;
            disAppear.time = 0;
            if (OnObjDisAppear(disAppear, out var deaId))
            {
                PushHeroDisAppearMsg(deaId);
            }

            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.flagData.guid) == null)
            {
                InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.flagData);
                AddAndPushEnginePlayer(ip, out _);
            }
        }

        /// <summary>
        /// Shows a configured speech bubble over a player or monster, found in the battle view by
        /// hero guid. A missing player, view actor or bubble entry logs a warning and stops.
        /// </summary>
        public void OnPlayerBubble(MonsterBubbleOperate data)
        {
            //获取该玩家/怪物的viewObj
            var player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                LogFact.Inst().LogWarning("Bubble Player not exist  guid = "+data.guid);
                return;
            }
            long heroGUID = player.mainHero.guid;
            ViewActor viewActor = sceneManager.m_battleView.GetSceneObjCtrl(heroGUID);
            if (viewActor == null)
            {
                LogFact.Inst().LogWarning("Bubble ViewActor not exist  guid = " + data.guid);
                return;
            }
            //获取气泡内容并且开启计时器
            var bubbleModel = DictDataManager.Instance.dictSceneEnemyBubble.GetModel((int) data.bubbleId);
            if (bubbleModel == null)
            {
                LogFact.Inst().LogWarning("No this bubble  id = " + data.bubbleId);
                return;
            }

            viewActor.ShowBubble(bubbleModel.content, bubbleModel.time);

        }


        /// <summary>
        /// For MMO_OTHER heroes, an interrupt for a skill other than the running one removes that
        /// skill's queued command. An interrupt for the running skill stops it and returns the hero
        /// to IDLE, and with no current skill nothing happens. Other heroes are interrupted only
        /// while their current skill is running, whatever skill id the message names.
        /// </summary>
        public void OnPlayerSkillInterrupt(SkillInterrupt skillInterruptData)
        {
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(skillInterruptData.guid);
            if (player == null) return;
            if (player.mainHero.aiClass == AIClass.MMO_OTHER)
            {
                if (player.mainHero.heroSkillManager.currentSkill != null)
                {
                    if (player.mainHero.heroSkillManager.currentSkill.modelData.id != skillInterruptData.skillId)
                    {
                        player.mainHero.heroInterface.DeleteSkillCommond(skillInterruptData.skillId);
                    }
                    else
                    {
                    
                        player.mainHero.heroSkillManager.currentSkill.Interrupt();
                        player.mainHero.heroInterface.SwitchState(HeroState.IDLE);
                    }
                }

            }
            else//模拟的服务器玩家
            {
                if (player.mainHero.heroSkillManager.currentSkill != null)
                {
                    if (player.mainHero.heroSkillManager.currentSkill.skilling)
                    {
                        player.mainHero.heroSkillManager.currentSkill.Interrupt();
                        player.mainHero.heroInterface.SwitchState(HeroState.IDLE);
                    }
                }
            }
        }

        public void OnPlayerSkillOperateFail(SCPlayerSkillOperateFail playerSkillOperateFail)
        {
            switch (playerSkillOperateFail.failReason)
            {
                case SCPlayerSkillOperateFail.FailReason.CD_ING:
                    // On a cooldown rejection, the main hero's matching skill takes its cooldown
                    // from the server value, which is in milliseconds: 2500 becomes 2.5.
                    EngienSkill serverSkillFail = sceneManager.m_battleEngine.mainPlayerHero.heroSkillManager.skills[playerSkillOperateFail.skillId];
                    if (serverSkillFail != null)
                    {
                        serverSkillFail.RefreshTimeByServer(playerSkillOperateFail.curSkillCdTime / 1000f);
                    }
                    break;
                case SCPlayerSkillOperateFail.FailReason.MP_NOT_ENOUGH:

                    break;
                case SCPlayerSkillOperateFail.FailReason.ANGER_NOT_ENOUGH:

                    break;
                case SCPlayerSkillOperateFail.FailReason.DATA_ERROR:
                    
                    break;
                case SCPlayerSkillOperateFail.FailReason.CONT_SKILL_OVER_TIME:
                    break;
            }
        }

        /// <summary>
        /// Ignores null messages and messages for a copy other than the current room's. A non-zero
        /// closeOrOpen opens the obstacle and zero closes it; an unknown obstacle id is ignored.
        /// </summary>
        public void OnObstacleStateChange(SCObstacleStateChange msg)
        {
            if (msg == null)
            {
                return;
            }

            int fubenId = msg.fubenId;

            int obstacleId = msg.obstacle;

            bool isOpen = msg.closeOrOpen != 0;

            if (fubenId != sceneManager.m_battleEngine.roomData.copyID)
            {
                return;
            }

            EngineObstacle engineObstacle = SceneManager.Instance.m_battleEngine.roomData.GetObstacle(obstacleId);
            if (engineObstacle != null)
            {
                if (isOpen == true)
                {
                    engineObstacle.Open();
                }
                else
                {
                    engineObstacle.Close();
                }
            }
        }
        
        /// <summary>
        /// Refreshes player data. An unknown guid is added outright, the local player's own data
        /// rebuilds the main hero, and other players are rebuilt only for the reasons listed in the
        /// switch below.
        /// </summary>
        public void OnPlayerDataUpdate(RefreshPlayerData data)
        {
            if (sceneManager.m_battleEngine.GetPlayerByGuid(data.playerData.guid) == null)
            {
                InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data.playerData);
                AddAndPushEnginePlayer(ip, out _);
                return;
            }

            EnginePlayer cyclePlayer = sceneManager.m_battleEngine.GetPlayerByGuid(data.playerData.guid);
            //1.自身更新
            if (data.playerData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
            {
                TotalExchangeSelfPlayer(data.playerData);
                return;
            }
            //2.非自身更新
            else if (data.playerData.guid == sceneManager.m_battleEngine.mainPlayerHero.guid)
            {
                return;
            }

            // Only reason ids 50135, 52101 and 52121 rebuild the other player. The other listed
            // ids, and any unlisted id, leave it unchanged.
            switch (data.reasonProtoID)
            {
                case 51501://装备附魔属性刷新。（附魔数值变了）
                case 51503://装备附魔属性刷新。（附魔孔数变了）
                case 51505://装备附魔属性刷新。（附魔孔数变了,tips解锁附魔孔。没有附魔）
                case 51507://装备附魔属性刷新。（附魔孔数未变，属性变化）
                case 51509://装备附魔属性刷新。（附魔孔数变了，属性变化）
                case 51511://装备附魔属性刷新。（附魔孔数变了，属性变化）//德合成功
                case 51513://装备附魔属性刷新。（附魔孔数变了，属性变化）//德合找回
                case 51502://装备附魔属性刷新。（附魔数值变了）
                case 51504://装备附魔属性刷新。（附魔孔数变了）
                case 51506://装备附魔属性刷新。（附魔孔数变了）
                case 51508://装备附魔属性刷新。（附魔孔数变了）
                case 51510://装备附魔属性刷新。（附魔孔数变了）
                case 51512://装备附魔属性刷新。（附魔孔数变了,lv为0）//德合成功时脱卸装备导致45L+的装备
                case 50301://装备附魔：单孔附魔洗炼。（附魔数值）
                case 50303://装备附魔：单孔附魔洗炼等级变动
                case 50305://装备附魔：双孔附魔洗炼。（附魔数值）
                case 50307://装备附魔：双孔附魔洗炼等级变动
                case 50309://装备附魔：四孔附魔洗炼。（附魔数值）
                case 50501://装备附魔：单孔附魔属性培养。（附魔数值）
                case 50503://装备附魔：单孔附魔属性培养等级变动
                case 50507://装备附魔：双孔附魔属性培养等级变动
                case 50509://装备附魔：四孔附魔属性培养等级变动
                case 50844://天赋系统：天赋刷新。社团佣兵
                case 50846://天赋系统：天赋刷新。野行佣兵
                case 51301://装备附魔：开孔。（可能涉及附魔孔数和附魔数值）
                case 51303://装备附魔：开孔（第二次,因为不需要弹提示才没有51302）
                case 53001://新佣兵刷新。（佣兵装备变化）
                case 53003://新佣兵刷新。（佣兵天赋变化）
                case 51001:
                case 51007:
                    break;
                case 50135:
                case 52101://命纹加载
                case 52121://成长命纹安装
                    TotalExchangeOtherPlayer(DataUtil.GetInputPlayerData(data.playerData));
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Inserts before the first record with a strictly larger timer, so records with equal
        /// timers keep their arrival order. With timers [5, 8, 8], a new 6 goes to index 1, a new 8
        /// goes after both 8s, and a new 3 goes first. Each insert scans the queue linearly.
        /// </summary>
        void AddScenePlayerOperate(NetWorkOperation operationObj)
        {
            bool inserted = false;
            for (int index = 0; index < netOperationData.Count; index++)
            {
                if (operationObj.timer < netOperationData[index].timer)
                {
                    netOperationData.Insert(index, operationObj);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
            {
                netOperationData.Add(operationObj);
            }
        }

        #region 场景数据

        /// <summary>
        /// 查询其他玩家的结果
        /// </summary>
        /// <param name="msg"></param>
        public void OnSCGetScenePlayerInfo(SCGetScenePlayerInfo msg)
        {
            // Handles the reply to a player-data request. Every entity present in the message (up
            // to six kinds) is converted. Each known one is then rebuilt from the reply and its
            // pending request removed; an unknown guid is added as a new player instead.
            List<InputData.InputPlayerData> dataList = new List<InputData.InputPlayerData>();
            if (msg.playerData != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.playerData);
                dataList.Add(iData);
            }

            if (msg.otherPlayer != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.otherPlayer);
                dataList.Add(iData);
            }

            if (msg.monsterData != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.monsterData);
                dataList.Add(iData);
            }

            if (msg.npcData != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.npcData);
                dataList.Add(iData);
            }

            if (msg.flagData != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.flagData);
                dataList.Add(iData);
            }

            if (msg.weaponData != null)
            {
                InputData.InputPlayerData iData = DataUtil.GetInputPlayerData(msg.weaponData);
                dataList.Add(iData);
            }
            
            for (int index = 0; index < dataList.Count; index++)
            {
                if (sceneManager.m_battleEngine.GetPlayerByGuid(dataList[index].guid) == null)
                {
                    //不存在就直接增加玩家=========
                    AddAndPushEnginePlayer(dataList[index], out _);
                    return;
                }
                TotalExchangeOtherPlayer(dataList[index]);
                requestGetRemotePlayersInfo.Remove(dataList[index].guid);
            }
            // Ends with an expiry sweep, which also resets the sweep timer.
            UpdateRequestPlayerDataInfo();
        }


        //服务器->客户端
        public void OnSCScenePlayerOperate(SCCountryWarPlayerOperate opMsg)
        {
            // Country-war operation batch, accepted only in MMO scenes. Every entry becomes a
            // queued record keyed by its own time, except warWeaponUpdates. Execution order is
            // decided by the record timers, not by the order of these loops.
            if (sceneManager.sceneType != SceneType.MMO)
                return;
           
            foreach (var data in opMsg.move)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.MOVE;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            for (int index = 0; index < opMsg.appearPlayers.Count; index++)
            {
                AddScenePlayer(opMsg.appearPlayers[index]);
            }
            for (int index = 0; index < opMsg.otherAppearPlayers.Count; index++)
            {
                AddSceneOtherPlayer(opMsg.otherAppearPlayers[index]);
            }
            for (int index = 0; index < opMsg.appearSummons.Count; index++)
            {
                AddSumAppear(opMsg.appearSummons[index]);
            }
            for (int index = 0; index < opMsg.appearWeapons.Count; index++)
            {
                AddCountryWeapon(opMsg.appearWeapons[index]);
            }
            for (int index = 0; index < opMsg.weaponReborn.Count; index++)
            {
                AddCountryWeaponReborn(opMsg.weaponReborn[index]);
            }

            // Weapon updates skip the queue and reach GuoZhanMgr immediately.
            for (int index = 0; index < opMsg.warWeaponUpdates.Count; index++)
            {
                GuoZhanMgr.Inst.OnWeaponUpdate(opMsg.warWeaponUpdates[index].weaponData);
            }

            for (int index = 0; index < opMsg.appearFlags.Count; index++)
            {
                AddCountryFlag(opMsg.appearFlags[index]);
            }
            for (int index = 0; index < opMsg.flagChangeCountrys.Count; index++)
            {
                ChangeCountryFlag(opMsg.flagChangeCountrys[index]);
            }
            for (int index = 0; index < opMsg.warCommands.Count; index++)
            {
                AddCountryOrder(opMsg.warCommands[index]);
            }

            for (int index = 0; index < opMsg.realAttackResult.Count; index++)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = opMsg.realAttackResult[index];
                recoverObj.operationType = NetOperationType.REALATTACK;
                recoverObj.timer = opMsg.realAttackResult[index].time;
                AddScenePlayerOperate(recoverObj);
            }

            for (int index = 0; index < opMsg.ride.Count; index++)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = opMsg.ride[index];
                recoverObj.operationType = NetOperationType.RIDE;
                recoverObj.timer = opMsg.ride[index].time;
                AddScenePlayerOperate(recoverObj);
            }

            for (int index = 0; index < opMsg.playerReborns.Count; index++)
            {
                AddRebornPlayerMsg(opMsg.playerReborns[index]);
            }
            for (int index = 0; index < opMsg.disappear.Count; index++)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = opMsg.disappear[index];
                recoverObj.operationType = NetOperationType.OBJ_DISAPPEAR;
                recoverObj.timer = opMsg.disappear[index].time;
                AddScenePlayerOperate(recoverObj);
            }

        }


        //匹配、501 副本
        //服务器->客户端
        public void OnSCTeamPlayerOperate(SCTeamPlayerOperate opMsg)
        {
   

            // '12': '匹配副本',
            // '501': '世界BOSS',
            // '502': '伏魔录',
            // '504': '百人乱斗',
            // '506': '上古战场'
            // '503': '修罗炼狱',
            // '508': '长安跨服'
            if (sceneManager.battleType != DictBattleTypeEnum.TeamFuben&&sceneManager.battleType != DictBattleTypeEnum.UnionFuben)
                return;
            // Accepted only for TeamFuben or UnionFuben battles. Copy monsters go through
            // COPY_MONSTER_APPEAR, which also sets the room's current wave. The queue itself is
            // still drained by Update only in MMO scenes.
            foreach (var data in opMsg.move)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.MOVE;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }

            foreach (var data in opMsg.appearPlayers)
            {
                AddScenePlayer(data);
            }

            foreach (var data in opMsg.otherAppearPlayers)
            {
                AddSceneOtherPlayer(data);
            }

            //副本内的机器人用服务器发的机器人，而不是怪物
            foreach (var data in opMsg.appearMonsters)
            {
                AddCopyMonster(data);
            }

            foreach (var data in opMsg.appearSummons)
            {
                AddSumAppear(data);
            }

            foreach (var data in opMsg.realAttackResult)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.REALATTACK;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }

            foreach (var data in opMsg.disappear)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.OBJ_DISAPPEAR;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
        }


        //服务器->客户端
        public void OnSCScenePlayerOperate(SCScenePlayerOperate opMsg)
        {
            // General scene batch, accepted only in MMO scenes. NPC appearances are queued only
            // when SceneManager.NpcFromServer is set. Like the other batch handlers it only queues
            // records, and nothing runs before the next drain.
            if (sceneManager.sceneType != SceneType.MMO)
                return;
          
            foreach (var data in opMsg.move)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.MOVE;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }

            foreach (var data in opMsg.appearPlayers)
            {
                AddScenePlayer(data);
            }
            foreach (var data in opMsg.otherAppearPlayers)
            {
                AddSceneOtherPlayer(data);
            }
            foreach (var data in opMsg.appearMonsters)
            {
                AddSceneMonster(data);
            }
            if (SceneManager.NpcFromServer)
            {
                foreach (var data in opMsg.appearNpcs)
                {
                    AddSceneNpc(data);
                }

            }
            foreach (var data in opMsg.realAttackResult)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.REALATTACK;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            foreach (var data in opMsg.ride)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.RIDE;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            foreach (var data in opMsg.monsterReborn)
            {
                AddRebornMonsterMsg(data);
            }
            foreach (var data in opMsg.playerReborns)
            {
                AddRebornPlayerMsg(data);
            }
            foreach (var data in opMsg.disappear)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.OBJ_DISAPPEAR;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            foreach (var data in opMsg.refreshPlayerDatas)
            {
                AddPlayerRefreshDataMsg(data);
            }
            foreach (var data in opMsg.appearSummons)
            {
                AddSumAppear(data);
            }

            foreach (var data in opMsg.monsterBubbleOperate)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.Bubble;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }

        }



        //服务器->客户端
        public void OnSCDragonTreasurePlayerOperate(SCDragonTreasurePlayerOperate opMsg)
        {
            // Treasure-scene batch for MMO scenes. Besides players and monsters, it queues
            // treasure boxes, buff buildings, drops, and key-state, pickup and collect-state
            // changes, which end up as scene events rather than engine players.
            if (sceneManager.sceneType != SceneType.MMO)
                return;

            foreach (var data in opMsg.move)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.MOVE;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }

            foreach (var data in opMsg.appearPlayers)
            {
                AddScenePlayer(data);
            }
            foreach (var data in opMsg.otherAppearPlayers)
            {
                AddSceneOtherPlayer(data);
            }
            foreach (var data in opMsg.monsterAppear)
            {
                AddSceneMonster(data);
            }
            foreach (var data in opMsg.treasureBoxAppear)
            {
                AddSceneBox(data);
            }
            foreach (var data in opMsg.treasureBuffBuildingAppear)
            {
                AddSceneBuffBuilding(data);
            }
            foreach (var data in opMsg.dropGoodsAppear)
            {
                AddSceneDropGoods(data);
            }
            foreach (var data in opMsg.treasureKeyStateChange)
            {
                AddScenePlayerKeyStateChange(data);
            }
            foreach (var data in opMsg.buffBuildingBeenPicked)
            {
                AddTreasureBuffBuildingPickedChange(data);
            }
            foreach (var data in opMsg.playerCollectStateChange)
            {
                AddPlayerCollectStateChange(data);
            }
            foreach (var data in opMsg.realAttackResult)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.REALATTACK;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            foreach (var data in opMsg.playerReborns)
            {
                AddRebornPlayerMsg(data);
            }
            foreach (var data in opMsg.disappear)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = data;
                recoverObj.operationType = NetOperationType.OBJ_DISAPPEAR;
                recoverObj.timer = data.time;
                AddScenePlayerOperate(recoverObj);
            }
            foreach (var data in opMsg.appearSummons)
            {
                AddSumAppear(data);
            }

        }

        //服务器->客户端
        public void OnSCDragonTreasureStateChange(SCDragonTreasureStateChange msg)
        {
            // Be-attack state changes are queued with no scene-type check.
            foreach (var change in msg.treasureAttackStateChange)
            {
                AddScenePlayerBeAttackStateChange(change);
            }
        }

        #region 切换到极限区域

        //服务器->客户端
        public void OnSCPlayerSafeReborn(SceneInfo data)
        {
            //如果是foreach直接进去，则新建对象(playerAndHeroInfo)不能显示修改
            if (sceneManager.sceneType != SceneType.MMO)
                return;
            
            //1.清除自身和非自身的一切
            ClearCacheData();
            // Safe-reborn snapshot for MMO scenes. The queue and every non-main player and
            // treasure object are cleared first. The snapshot is then rebuilt, with the main hero
            // going through TotalExchangeSelfPlayer and everything else through
            // AddAndPushEnginePlayer. The current server line is updated last.
            ClearSceneObjsWithoutMainPlayer();

            //2.重新添加对象
            //玩家
            foreach (var pData in data.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //玩家--机器人
            foreach (var pData in data.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //怪物
            foreach (var pData in data.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //NPC
            if (SceneManager.NpcFromServer)
            {
                foreach (var pData in data.npcs)
                {
                    //NPC
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }

            CysaVel.ServerLineManager.Instance.CurLine = data.lineId;
        }

        //SCScenePlayerInfo
        public void OnMainPlayerDirReborn(SCScenePlayerInfo data)
        {
            //重新添加自身/
            TotalExchangeSelfPlayer(data.scenePlayer);
        }



        /// <summary>
        /// Country-war safe reborn for MMO scenes: the same clear-and-rebuild, covering players,
        /// other players, robots, flags and weapons, with no line update and no GuoZhanMgr notice
        /// for weapons.
        /// </summary>
        public void OnCountryWarSafeReborn(CountryWarSceneInfo data)
        {
            if (sceneManager.sceneType != SceneType.MMO)
                return;
          
            //1.清除自身和非自身的一切
            ClearCacheData();
            ClearSceneObjsWithoutMainPlayer();

            //2.重新添加对象
            CountryWarSceneInfo sceneInfo = data;
            //玩家
            foreach (var pData in sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //玩家--boss,机犬对象,不能用city的Robot,会在startplayerdata阶段移除监听
            foreach (var pData in sceneInfo.otherPlayers)
            {

                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            
            foreach (var pData in sceneInfo.robots)
            {
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //旗帜
            foreach (var pData in sceneInfo.flags)
            {
                //旗帜信息进来的时候会刷新战盟长名称
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
          

            foreach (var pData in sceneInfo.weapons)
            {
                //武器
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }

          

        }
        //服务器->客户端
        public void OnSCBattleExport(SCAttributeEventData data)
        {
            // Each of these server pushes becomes a single queued record. The attribute and
            // obstacle pushes apply only in MMO scenes and are ordered by their own time.
            if (sceneManager.sceneType != SceneType.MMO)
                return;
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = data.attributeEventData;
            recoverObj.operationType = NetOperationType.DEAD_EXPORT;
            recoverObj.timer = data.attributeEventData.time;
            AddScenePlayerOperate(recoverObj);
        }
        //服务器->客户端
        public void OnSCObstacleStateChangeExport(SCObstacleStateChange data)
        {
            if (sceneManager.sceneType != SceneType.MMO)
                return;
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = data;
            recoverObj.operationType = NetOperationType.OBSTACLE_STATE_CHANGE;
            recoverObj.timer = data.time;
            AddScenePlayerOperate(recoverObj);
        }
        //服务器->客户端
        internal void OnScBattleOnceCastExport(SCBattleOneCastData data)
        {
            if (sceneManager.sceneType != SceneType.MMO)
                return;
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = data;
            recoverObj.operationType = NetOperationType.BATTLE_ONCE_EXPORT;
            //最后层才处理,保证时序
            recoverObj.timer = long.MaxValue;
            // long.MaxValue places the record behind every record with a real timer, so cast
            // results run after the moves, skills and appearances of the same drain.
            AddScenePlayerOperate(recoverObj);
        }
        //服务器->客户端
        internal void OnSCPlayerSkillInterrupt(SCPlayerSkillInterrupt data)
        {
            // Skill interrupts are queued by their own time, with no scene-type check.
            foreach (var cycleData in data.skillInterrupt)
            {
                NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
                recoverObj.msg = cycleData;
                recoverObj.operationType = NetOperationType.PLAYER_SKILL_INTERRUPT;
                recoverObj.timer = cycleData.time;
                AddScenePlayerOperate(recoverObj);
            }
            
        }
        //服务器->客户端
        internal void OnSCPlayerSkillOperateFail(SCPlayerSkillOperateFail data)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = data;
            recoverObj.operationType = NetOperationType.PLAYER_SKILL_OPERATE_FAIL;
            // Timer 0 puts a skill failure ahead of any record with a positive timer, so cooldown
            // corrections run first in the next drain.
            recoverObj.timer = 0;
            AddScenePlayerOperate(recoverObj);
        }
        
        
        #endregion





        /// <summary>
        /// Each Add* helper below spawns a pooled record, stores the message, its operation type
        /// and its own time, and inserts it in timer order.
        /// </summary>
        private void AddSceneOtherPlayer(SceneOtherPlayerAppear otherPlayerAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = otherPlayerAppear;
            recoverObj.operationType = NetOperationType.OTHER_PLAYER_APPEAR;
            recoverObj.timer = otherPlayerAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddScenePlayer(PlayerAppear playerAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = playerAppear;
            recoverObj.operationType = NetOperationType.PLAYER_APPEAR;
            recoverObj.timer = playerAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSceneMonster(MonsterAppear monsterAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = monsterAppear;
            recoverObj.operationType = NetOperationType.MONSTER_APPEAR;
            recoverObj.timer = monsterAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSceneBox(TreasureBoxAppear boxAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = boxAppear;
            recoverObj.operationType = NetOperationType.BOX_APPEAR;
            recoverObj.timer = boxAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSceneBuffBuilding(TreasureBuffBuildingAppear buildingAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = buildingAppear;
            recoverObj.operationType = NetOperationType.BULDING_APPEAR;
            recoverObj.timer = buildingAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSceneDropGoods(DropGoodsAppear goodsAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = goodsAppear;
            recoverObj.operationType = NetOperationType.DROP_APPEAR;
            recoverObj.timer = goodsAppear.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddScenePlayerKeyStateChange(TreasureKeyStateChange keyChange)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = keyChange;
            recoverObj.operationType = NetOperationType.KEY_STATE_CHANGE;
            recoverObj.timer = keyChange.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddScenePlayerBeAttackStateChange(TreasureAttackStateChange attackChange)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = attackChange;
            recoverObj.operationType = NetOperationType.BE_ATTACK_STATE_CHANGE;
            recoverObj.timer = attackChange.time;
            AddScenePlayerOperate(recoverObj);
        }

        private void AddTreasureBuffBuildingPickedChange(TreasureBuffBuildingBeenPicked picked)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = picked;
            recoverObj.operationType = NetOperationType.BUFF_BUILDING_PICKED;
            recoverObj.timer = picked.time;
            AddScenePlayerOperate(recoverObj);
        }

        private void AddPlayerCollectStateChange(PlayerCollectStateChange change)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = change;
            recoverObj.operationType = NetOperationType.PLAYER_COLLECT_STATE_CHANGE;
            recoverObj.timer = change.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddCopyMonster(CopyMonsterAppear monsterAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = monsterAppear;
            recoverObj.operationType = NetOperationType.COPY_MONSTER_APPEAR;
            recoverObj.timer = monsterAppear.time;
            AddScenePlayerOperate(recoverObj);

        }
        private void AddCountryWeapon(WarWeaponAppear weaponAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = weaponAppear;
            recoverObj.operationType = NetOperationType.COUNTRY_WEAPON_APPEAR;
            recoverObj.timer = weaponAppear.time;
            AddScenePlayerOperate(recoverObj);
            // War weapon appearances are also reported to GuoZhanMgr at once, before the queued
            // engine appearance runs.
            GuoZhanMgr.Inst.OnWeaponAppear(weaponAppear.weaponData);
        }

        private void AddCountryWeaponReborn(WeaponReborn weaponReborn)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = weaponReborn;
            recoverObj.operationType = NetOperationType.COUNTRY_WEAPON_REBON;
            recoverObj.timer = weaponReborn.time;
            AddScenePlayerOperate(recoverObj);
        }

        private void AddCountryFlag(WarFlagAppear flagAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = flagAppear;
            recoverObj.operationType = NetOperationType.COUNTRY_fLAG_APPEAR;
            recoverObj.timer = flagAppear.time;
            AddScenePlayerOperate(recoverObj);
        }

        private void ChangeCountryFlag(WarFlagChangeCountry flagChange)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = flagChange;
            recoverObj.operationType = NetOperationType.COUNTRY_fLAG_CHANGE;
            recoverObj.timer = flagChange.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddCountryOrder(WarCommand order)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = order;
            recoverObj.operationType = NetOperationType.COUNTRY_BATTLE_ORDER;
            recoverObj.timer = order.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSceneNpc(NpcAppear npcAppear)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = npcAppear;
            recoverObj.operationType = NetOperationType.NPC_APPEAR;
            recoverObj.timer = npcAppear.time;
            AddScenePlayerOperate(recoverObj);
        }

        private void AddRebornPlayerMsg(PlayerReborn playerReborn)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = playerReborn;
            recoverObj.operationType = NetOperationType.PLAYER_REBORN;
            recoverObj.timer = playerReborn.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddRebornMonsterMsg(MonsterReborn monsterReborn)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = monsterReborn;
            recoverObj.operationType = NetOperationType.MONSTER_REBORN;
            recoverObj.timer = monsterReborn.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddPlayerRefreshDataMsg(RefreshPlayerData data)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = data;
            recoverObj.operationType = NetOperationType.PlayerData_Refresh;
            recoverObj.timer = data.time;
            AddScenePlayerOperate(recoverObj);
        }
        private void AddSumAppear(SummonAppear sm)
        {
            NetWorkOperation recoverObj = poolUtil.Spwan<NetWorkOperation>();
            recoverObj.msg = sm;
            recoverObj.operationType = NetOperationType.SumData_Appear;
            recoverObj.timer = sm.time;
            AddScenePlayerOperate(recoverObj);
        }



        /// <summary>
        /// 场景数据
        /// </summary>
        /// <param name="data"></param>
        internal void OnSCEnterSceneChangeLine(SceneInfo data)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            // Line change: the same clear-and-rebuild as OnSCEnterScene, with no scene-type gate.
            // It sets working to true itself, so the queue drains without waiting for the
            // start-battle event.
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in data.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //怪物
            foreach (var pData in data.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //NPC
            if (SceneManager.NpcFromServer)
            {
                foreach (var pData in data.npcs)
                {
                    //NPC
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //其他玩家
            foreach (var pData in data.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            working = true;
            
            CysaVel.ServerLineManager.Instance.CurLine = data.lineId;
        }

        /// <summary>
        /// 场景数据
        /// </summary>
        /// <param name="data"></param>
        internal void OnSCEnterScene(SCEnterScene data)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            // Scene entry: clears the queue and removes every non-main player and treasure object,
            // then rebuilds from the snapshot. The local player is matched by player id and
            // swapped in through TotalExchangeSelfPlayer, after which its death state is checked
            // against deadTime. Monsters, NPCs (only when NpcFromServer is set) and other players
            // are added fresh.
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in data.sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                    //需要在此对当前单机系统中的死亡表现做判断，死亡播动画，时间差为网络包处理引起，偏移很小，但是需要采用死亡时间做这个偏移，保证时间对准
                    //不能在newSceneEvent.OnScenePlayerEnterLogicOver(显示死亡动画以及弹窗)中使用一样的内容，会有问题
                    sceneManager.GetPlayerIsDead(data.sceneInfo.deadTime,pData.isDead);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //怪物
            foreach (var pData in data.sceneInfo.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //NPC
            if (SceneManager.NpcFromServer)
            {
                foreach (var pData in data.sceneInfo.npcs)
                {
                    //NPC
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }

            }
            //机器人
            foreach (var pData in data.sceneInfo.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }

          
            CysaVel.ServerLineManager.Instance.CurLine = data.sceneInfo.lineId;
        }

        /// <summary>
        /// 进入副本
        /// </summary>
        /// <param name="data"></param>
        internal void OnSCTeamFubenBegin(SCTeamFubenBegin data)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            // Team copy start: the same clear-and-rebuild, with monsters converted through the
            // overload used for copy monsters. The server line is not updated here.
            ClearSceneObjsWithoutMainPlayer();

            //2.重新添加对象
            foreach (var pData in data.teamFubenInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }

            foreach (var pData in data.teamFubenInfo.monsters)
            {
                //副本机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData, out var copyEnemyModel);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }

            foreach (var pData in data.teamFubenInfo.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
        }

        /// <summary>
        /// 世界BOSS
        /// </summary>
        /// <param name="data"></param>
        internal void OnSCEnterWorldBossCallBack(SCEnterWorldBossScene data)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            // World-boss entry: the same clear-and-rebuild for players, monsters and other
            // players, with no NPCs and no line change.
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in data.sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //怪物
            foreach (var pData in data.sceneInfo.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //机器人
            foreach (var pData in data.sceneInfo.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
      
        }


        /// <summary>
        /// 切磋
        /// </summary>
        /// <param name="data"></param>
        internal void OnSCEnterQieCuoCallBack(SCEnterQiecuoScene data)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            // Duel-scene entry, handled exactly like the world-boss entry.
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in data.sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
            }
            //怪物
            foreach (var pData in data.sceneInfo.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //机器人
            foreach (var pData in data.sceneInfo.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
        }

        /// <summary>
        /// Country-war entry: rebuilds players, other players, robots, flags and weapons. Unlike
        /// OnCountryWarSafeReborn, each weapon is also reported to GuoZhanMgr.
        /// </summary>
        internal void OnSCEnterCountryWar(CountryWarSceneInfo sceneInfo)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }


            }
            //玩家--机器人
            foreach (var pData in sceneInfo.otherPlayers)
            {
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }

            foreach (var pData in sceneInfo.robots)
            {
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //旗帜
            foreach (var pData in sceneInfo.flags)
            {
                //旗帜信息进来的时候会刷新战盟长名称
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }

            foreach (var pData in sceneInfo.weapons)
            {
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
                GuoZhanMgr.Inst.OnWeaponAppear(pData);
            }

        }

        /// <summary>
        /// Treasure-scene entry: rebuilds players, other players and monsters. Treasure objects
        /// arrive through the treasure operation batches instead.
        /// </summary>
        internal void OnSCEnterDragonTreasureScene(SceneInfo sceneInfo)
        {
            //1.清除自身和非自身的一切
            ClearCacheData();
            ClearSceneObjsWithoutMainPlayer();
            //2.重新添加对象
            //玩家
            foreach (var pData in sceneInfo.players)
            {
                if (pData.playerAndHeroInfo.instPlayers.playerId == NetManager.Instance.playerID)
                {
                    //自身
                    TotalExchangeSelfPlayer(pData);
                }
                else
                {
                    //其它玩家
                    InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                    AddAndPushEnginePlayer(inputPlayerData, out _);
                }
                    

            }
            //玩家--机器人
            foreach (var pData in sceneInfo.otherPlayers)
            {
                //机器人
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
            //怪物
            foreach (var pData in sceneInfo.monsters)
            {
                //怪物
                InputData.InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(pData);
                AddAndPushEnginePlayer(inputPlayerData, out _);
            }
        }

        private void SetCountryWarSkill(int skillid, InputData.InputPlayerData player)
        {
            if (GuoZhanMgr.Inst.GuoZhanSkillInfo != null)
            {
            }
           
        }
        #region 请求图片修改
        /// <summary>
        /// Each SendCSRefresh* method fills only its own old/new pair in a fresh RefreshImageData
        /// and sends it under the single opcode CSRefreshImageData, one field group per message.
        /// Here the old ride flag is simply the inverse of the new one.
        /// </summary>
        public void SendCSRefreshImageRideShowData(bool isNewShow)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldIsRide = !isNewShow;
            reData.newIsRide = isNewShow;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshImageRideResData(int oldRideResId, int newRideResId)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldRideResId = oldRideResId;
            reData.newRideResId = newRideResId;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }
        public void SendCSRefreshImageTitleShowData(SceneEvent_GrowTogic_TitleChange evnt)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldTitleId = evnt.oldTleId;
            reData.newTitleId = evnt.newTitleId;
            reData.oldIsTitle = evnt.oldIsShow;
            reData.newIsTitle = evnt.newIsShow;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshImageEquipData(int oldEquipId, int newEquipId, float scale = 1)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldEquipId = oldEquipId;
            reData.newEquipId = newEquipId;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        /// <summary>
        /// Parameter order differs between these methods. The new value comes first for country,
        /// office, name, VIP, player type, guild name and guild post, while the ride resource and
        /// equipment methods take the old value first.
        /// </summary>
        public void SendCSRefreshImageCountryData(int newCountry,int oldCountry)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldCountry = oldCountry;
            reData.newCountry = newCountry;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshImageOfficeData(int newOfficeId, int oldOfficeId)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldOfficeId = oldOfficeId;
            reData.newOfficeId = newOfficeId;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshImageNameData(string newName, string oldName)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldName = oldName;
            reData.newName = newName;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshImageVipData(int newVip, int oldVip)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldVip = oldVip;
            reData.newVip = newVip;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }
        public void SendCSRefreshTransferStateData(SceneEvent_GrowTogic_TransferStateChange evt)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldIsTransfer = evt.oldIsTransfer;
            reData.newIsTransfer = evt.newIsTransfer;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }
        public void SendCSRefreshPlayerTypeData(string newPlayerType, string oldPlayerType)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldPlayerType = oldPlayerType;
            reData.newPlayerType = newPlayerType;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        public void SendCSRefreshPlayerGuildNameData(string newGuildName, string oldGuildName)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldGuildName = oldGuildName;
            reData.newGuildName = newGuildName;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }
        public void SendCSRefreshPlayerGuildPostData(int newGuildPost, int oldGuildPost)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldGuildPost = oldGuildPost;
            reData.newGuildPost = newGuildPost;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }
        
        public void SendCSRefreshPlayerChengHaoData(string newTitleName, string oldTitleName, int newTitleLevel, string newTitlePic, string newTitleIcon)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            RefreshImageData reData = new RefreshImageData();
            reData.oldchengHaoName = oldTitleName;
            reData.newchengHaoName = newTitleName;
            reData.newchengHaoLevel = newTitleLevel;
            reData.newchengHaoPic = newTitlePic;
            reData.newchengHaoIcon = newTitleIcon;
            data.refreahImageData = reData;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        /// <summary>
        /// Talisman data has no old value; only the new skin ids and scale are sent.
        /// </summary>
        public void SendCSRefreshPlayerTalisman(int skinId, string scoreSkinId, float talismanScale)
        {
            CSRefreshImageData data = new CSRefreshImageData();
            data.refreahImageData = new RefreshImageData();
            data.refreahImageData.talismanImageInfo = new TalismanImageInfo();
            data.refreahImageData.talismanImageInfo.skinId = skinId;
            data.refreahImageData.talismanImageInfo.scoreSkinId = scoreSkinId;
            data.refreahImageData.talismanImageInfo.talismanScale = talismanScale;
            MainSocketController.Instance.Send(OpDefine.CSRefreshImageData, data);
        }

        #endregion
        
        /// <summary>
        /// 修改英雄
        /// </summary>
        protected void OnExchangeHero(object msg)
        {
            // Hero exchange requested by the scene side. Picking the hero already in use does
            // nothing; any other hero rebuilds the main player from the supplied fighting data and
            // key flag.
            SceneEvent_SceneToLogic_ExchangeHero req_cs_exchange = msg as SceneEvent_SceneToLogic_ExchangeHero;
            
            int heroId = req_cs_exchange.heroID;
            if (heroId == sceneManager.m_battleEngine.mainPlayerHero.heroId)
            {
                //没有修改英雄
                return;
            }
            //重新添加自身
            TotalExchangeSelfPlayer(req_cs_exchange.herodatas,req_cs_exchange.isHaveKey);

        }

        /// <summary>
        /// Builds a ScenePlayer for the new hero that reuses the current main hero's guid, random
        /// seed, position and facing, with the player's country as camp, so the swapped hero
        /// appears where the old one stood.
        /// </summary>
        public void TotalExchangeSelfPlayer(PlayerFightingObj data, bool haveKey)
        {
            ScenePlayer player = new ScenePlayer();
            player.playerAndHeroInfo = data;
            player.guid = sceneManager.m_battleEngine.mainPlayerHero.player.objGuid;
            player.camp = data.instPlayers.country;
            player.seed = sceneManager.m_battleEngine.mainPlayerHero.randomSeed;
            player.pos = new ScenePosition();
            player.pos.posX = sceneManager.m_battleEngine.mainPlayerHero.LocalPosition.x;
            player.pos.posY = sceneManager.m_battleEngine.mainPlayerHero.LocalPosition.y;
            player.pos.posZ = sceneManager.m_battleEngine.mainPlayerHero.LocalPosition.z;
            player.pos.eulerY = Battle.Engine.CommonUtil.VectorTEuler(sceneManager.m_battleEngine.mainPlayerHero.Forward);
            player.isHaveKey = haveKey;
            TotalExchangeSelfPlayer(player);

        }

        /// <summary>
        /// Replaces the main hero. The old hero's view is unloaded, then its player is destroyed
        /// and removed from the battle. A new player is then built, made the room's sole initial
        /// attacker, entered into the battle, shown, set as main hero, announced with its skill
        /// layout, and finally activated.
        /// </summary>
        public void TotalExchangeSelfPlayer(ScenePlayer data)
        {
            //销毁英雄信息
            EngineHero sourceData = sceneManager.m_battleEngine.mainPlayerHero;
            if (sourceData != null)
            {
                //先删除英雄->(battleview敌人对象)---->(场景物体)
                PushHeroDisAppearMsg(sourceData.guid);
                EnginePlayer player = sourceData.player;
                player.Destroy();
                // The exit runs only when the room still has a battle cell for the old guid.
                if (sceneManager.m_battleEngine.roomData.GetBattleCellByServerGuid(player.objGuid) != null)
                {
                    sceneManager.m_battleEngine.roomData.PlayerExitBattle(player);
                }
            }

            //钻隙新建
            InputData.InputPlayerData ip = DataUtil.GetInputPlayerData(data);
            EnginePlayer newPlayer = new EnginePlayer(sceneManager.m_battleEngine);
            // InitData receives 1 here, while AddAndPushEnginePlayer passes 0 for every other
            // player.
            newPlayer.InitData(ip,1);
            sceneManager.m_battleEngine.roomData.init_attackers.Clear();
            sceneManager.m_battleEngine.roomData.init_attackers.Add(newPlayer);

            //---------------
            sceneManager.m_battleEngine.roomData.PlayerEnterBattle(newPlayer);
            PushHeroAppearMsg(newPlayer.mainHero);
           
            // SetMainHero must come before the event below, which reads mainPlayerHero to get the
            // new guid and skill positions.
            sceneManager.m_battleEngine.roomData.SetMainHero(newPlayer.mainHero);

            //可能会根据技能进行碰撞的回收情况,不能提前一步。
            SceneEvent_Battle_LogicToScene_ExchangeMainHero exchangeMainHero = new SceneEvent_Battle_LogicToScene_ExchangeMainHero();
            exchangeMainHero.heroGUID = sceneManager.m_battleEngine.mainPlayerHero.guid;
            exchangeMainHero.skillDatas = sceneManager.m_battleEngine.mainPlayerHero.heroSkillManager.SkillPos;
            SceneEventManager.SendEvent(exchangeMainHero);

            // Activation comes last, after the scene layer has been told about the new main hero.
            newPlayer.ReadyAndActiveAIWithComponents();
        }


        /// <summary>
        /// 错误触发的修正数据,次数是因为服务器时序发生了问题，在敌图并不存在生物载体的情况下发生了加入了会话
        /// 具体来说是代表刚进入的观察者视角，又重新回来
        /// </summary>
        /// <param name="data"></param>
        public void TotalExchangeOtherPlayerByAppearError(InputData.InputPlayerData data)
        {
            // Called when an appear message names a guid the engine already holds; it rebuilds
            // that player from the new data.
            TotalExchangeOtherPlayer(data);
        }
        
        /// <summary>
        ///  重复刷新测试
        /// </summary>
        /// <param name="data"></param>
        public void TotalExchangeOtherPlayer(InputData.InputPlayerData data)
        {
            //非自身
            EnginePlayer player = sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
            // Rebuilds a known non-main player from fresh data: its view is unloaded, the player
            // is destroyed and removed from the battle, then it is added again through
            // AddAndPushEnginePlayer. An unknown guid is ignored.
            if (player == null)
            {
                return;
            }
            PushHeroDisAppearMsg(player.mainHero.guid);
            player.Destroy();
            sceneManager.m_battleEngine.roomData.PlayerExitBattle(player);
            //查询返回成功后，原本应该为空才是
            AddAndPushEnginePlayer(data,out _);
        }

        /// <summary>
        /// 增加位置数据
        /// </summary>
        /// <param name="ip"></param>
        public bool AddAndPushEnginePlayer(InputData.InputPlayerData ip,out EnginePlayer player)
        {
            // Creates and initialises the engine player, then returns false if the room refuses
            // it. In that case the out value is still the new player, but it is neither shown nor
            // readied. On success the hero is pushed to the scene layer before Ready is called.
            player = new EnginePlayer(sceneManager.m_battleEngine);
            player.InitData(ip,0);
            if (sceneManager.m_battleEngine.roomData.PlayerEnterBattle(player) == false)
            {
                return false;
            }
            //反向推送出现的敌人数据(全量),使创建信息推动到viewLogic中的actorinfo会比较全，但也只是为了显示)
            PushHeroAppearMsg(player.mainHero);
            player.Ready();
            return true;
        }

        /// <summary>
        /// These Change* helpers and AddAndPushEngineObject only forward to the matching Push
        /// method and always return true.
        /// </summary>
        public bool ChangeTreasurePlayerKeyState(InputData.InputTreasureKeyStateData change)
        {
            PushPlayerKeyStateChangeMsg(change);
            return true;
        }

        public bool ChangeTreasurePlayerBeAttackState(InputData.InputTreasureBeAttackStateData change)
        {
            PushPlayerBeAttackStateChangeMsg(change);
            return true;
        }

        public bool ChangeTreasureBuffBuildingPickedState(long guid)
        {
            PushBuffBuildingPickedMsg(guid);
            return true;
        }

        public bool ChangePlayerCollectState(InputData.InputPlayerCollectStateData data)
        {
            PushPlayerCollectStateChangeMsg(data);
            return true;
        }



        public bool AddAndPushEngineObject(InputData.InputTreasureObjData data)
        {
            PushObjectAppearMsg(data);
            return true;
        }

        #endregion

    }

}
