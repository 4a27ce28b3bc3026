/*
 * Replays a recorded champions battle from a list of playback entries held by ChampionsManager.
 * StartRunning turns playback on, and after that the owner calls OrderUpdate every tick, which
 * feeds one entry at a time into BeginChampionsBattlePlayback at a fixed 20 entries per second.
 * The moves, disappearances, skill casts, summons, interrupts and cast results in each entry go to
 * the battle engine and the network-receive manager. After the last entry, or when there is no
 * data at all, the end sequence runs. It releases state, raises a battle-over event and, after a
 * delay, closes the playback page or returns to the MMO scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine
    ;

namespace Battle.Engine
{
    public class ChampionsPlaybackManager:MonoBehaviour
    {
        /// <summary>
        /// 渡劫回放帧率
        /// </summary>
        private float m_frameNum = 20;

        /// <summary>
        /// 是不是正在跑渡劫回放
        /// </summary>
        private bool m_working = false;
        /// <summary>
        /// True from StartRunning until Release; OrderUpdate returns at once while it is false.
        /// </summary>
        public bool Working { get { return m_working; } }

        private SceneManager m_sceneManager;
        
        /// <summary>
        /// 战报下标
        /// </summary>
        private int m_playbackInfoIndex = 0;
        // 当前帧剩余时间
        private float m_curFrameSurplusTime;

        private long m_championsLogGuid;
        public long ChampionsLogGuid {
            get { return m_championsLogGuid; }
            set
            {
                m_championsLogGuid = value;
            }
        }
        private long m_championsLogHeroGuid;
        public long ChampionsLogHeroGuid
        {
            get { return m_championsLogHeroGuid; }
            set
            {
                m_championsLogHeroGuid = value;
            }
        }

        public void Init(SceneManager sceneManager)
        {
            this.m_sceneManager = sceneManager;
        }

        /// <summary>
        /// 开始跑渡劫回放
        /// </summary>
        public void StartRunning()
        {
            // Enables OrderUpdate processing and records the playback end time on the champions
            // info at the moment playback begins.
            m_working = true;
            CysaVel.ChampionsManager.Instance.ChampionsInfo.SetChampionsBattlePlaybackEndTime();
        }

        /// <summary>
        /// 释放渡劫回放内容
        /// </summary>
        public void Release()
        {
            // Stops OrderUpdate processing and rewinds to the first entry, so a later StartRunning
            // replays from the start; the frame countdown is not reset here.
            m_working = false;
            m_playbackInfoIndex = 0;
        }

        /// <summary>
        /// 渡劫回放结束,时间time后销毁渡劫页面
        /// </summary>
        public void ChampionsBattlePlaybackEnd(float time) {
            // time is in seconds, since it goes to WaitForSeconds; OrderUpdate always passes 3.
            CysaVel.RunCoroutine.Run(IE_EndChampionsBattlePlayback(time));
        }
        IEnumerator IE_EndChampionsBattlePlayback(float time)
        {
            // Release runs first, so OrderUpdate stops feeding entries and the index is back at 0
            // during the wait; the battle-over event is sent before the delay, not after it.
            Release();
            SendBattleResultEvt();
            yield return new WaitForSeconds(time);
            // After the delay, an open playback page gets BattleOverCall; if the page is not
            // found, the scene is left directly through EndChampionsBattlePlayback.
            CysaVel.UI.UIChampionsPlaybackBattlePgae championsPlaybackBattlePage = CysaVel.UI.UIPageManager.Instance.GetPage("BattleUI/UIChampionsPlaybackBattlePgae") as CysaVel.UI.UIChampionsPlaybackBattlePgae;
            if (championsPlaybackBattlePage != null)
            {
                championsPlaybackBattlePage.BattleOverCall();
            }
            else {
                EndChampionsBattlePlayback();
            }
        }

        /// <summary>
        /// Leaves the battle for the MMO scene and records that the CHAMPIONS page needs to be
        /// opened there.
        /// </summary>
        public void EndChampionsBattlePlayback() {
            SceneManager.Instance.BackToMmoScene();   //返回主界面
            CysaVel.UI.UIPageNeedOpenManager.Instance.SetNeedToPageData(CysaVel.UI.NeedUpType.CHAMPIONS,null,false);
        }

        /// <summary>
        /// Broadcasts an empty PVEBattleOver event through the scene event system.
        /// </summary>
        private void SendBattleResultEvt()
        {
            CysaVel.Battle_LogicToSence_PVEBattleOver msg = new CysaVel.Battle_LogicToSence_PVEBattleOver();
            CysaVel.SceneEventManager.SendEvent(msg);
        }

        /// <summary>
        /// Drives playback from the owner's tick; deltaTime is in seconds and does nothing unless
        /// StartRunning has been called.
        /// </summary>
        public void OrderUpdate(float deltaTime)
        {
            if (m_working == false)
            {
                return;
            }

            if (IsHaveChampionsBattlePlayback())
            {
                // The countdown to the next entry gets one frame of 1/20 = 0.05 s added back
                // rather than reset, so overshoot carries over. With deltaTime 0.12 from 0, the
                // countdown goes 0 − 0.12 = −0.12, then +0.05 gives −0.07 and entry 0 plays. The
                // next call gives −0.19 + 0.05 = −0.14 and entry 1 plays. At most one entry plays
                // per call.
                m_curFrameSurplusTime -= deltaTime;
                if (m_curFrameSurplusTime <= 0)
                {
                    m_curFrameSurplusTime += 1 / m_frameNum;
                    // The count is read afresh each frame, and once the index reaches it no
                    // further entries are applied.
                    if (m_playbackInfoIndex < CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ChampionsPlaybackInfos.Count)
                    {
                        BeginChampionsBattlePlayback(
                            CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ChampionsPlaybackInfos[m_playbackInfoIndex]
                            );
                        m_playbackInfoIndex++;
                        // 最后一个渡劫回放数据
                        if (m_playbackInfoIndex == CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ChampionsPlaybackInfos.Count) {
                            // Right after the final entry is applied, the end sequence starts with
                            // a 3-second delay.
                            ChampionsBattlePlaybackEnd(3);
                        }
                    }

                }
            }
            else {
                // Missing playback info or an empty list also starts the end sequence with the
                // same 3-second delay.
                ChampionsBattlePlaybackEnd(3);
            }
        }

        /// <summary>
        /// 是否存在渡劫回放信息
        /// </summary>
        private bool IsHaveChampionsBattlePlayback() {
            // Each link of the chain is null-checked, and an empty list counts as no playback.
            if (CysaVel.ChampionsManager.Instance.ChampionsInfo != null &&
                CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo != null &&
                CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ChampionsPlaybackInfos != null
                && CysaVel.ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ChampionsPlaybackInfos.Count>0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 开始进行此次渡劫回放战斗
        /// </summary>
        private void BeginChampionsBattlePlayback(CysaVel.PB.ChampionsPlaybackInfo championsPlayBackInfo) {
            #region 移动
            // Applies one recorded entry in a fixed order: moves, disappearances, skill casts,
            // summon appearances, interrupts, then cast results. Any list may be null and is then
            // skipped.
            if (championsPlayBackInfo.move != null) {
                for (int i = 0; i < championsPlayBackInfo.move.Count; i++)
                {
                    OnChampionsMove(championsPlayBackInfo.move[i]);
                }
            }
            #endregion

            #region 玩家消失
            if (championsPlayBackInfo.disappear != null)
            {
                for (int i = 0; i < championsPlayBackInfo.disappear.Count; i++)
                {
                    CysaVel.PB.PlayerDisAppear diesappearPlayer = championsPlayBackInfo.disappear[i];
                    // Disappearance records carry a player guid, but the pushed message uses that
                    // player's main hero guid; players unknown to the engine are skipped.
                    EnginePlayer disPlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(diesappearPlayer.guid);
                    if (disPlayer == null)
                    {
                        continue;
                    }
                    SceneManager.Instance.m_netReceiveManger.PushHeroDisAppearMsg(disPlayer.mainHero.guid);
                }
            }
            #endregion

            #region 技能移动
            if (championsPlayBackInfo.realAttackResult != null) {
                for (int i = 0; i < championsPlayBackInfo.realAttackResult.Count; i++)
                {
                    OnRealAttackOperation(championsPlayBackInfo.realAttackResult[i]);
                }
            }
            #endregion   

            #region 召唤兽显示
            if (championsPlayBackInfo.appearSummons!=null)
            {
                for (int i = 0; i < championsPlayBackInfo.appearSummons.Count; i++)
                {
                    EnginePlayer player = null;
                    // The summoned player returned by OnSumAppear is not used here.
                    SceneManager.Instance.m_netReceiveManger.OnSumAppear(championsPlayBackInfo.appearSummons[i], out player);
                }
            }
            #endregion

            #region 角色施法被打断
            if (championsPlayBackInfo.skillInterrupt!=null)
            {
                for (int i = 0; i < championsPlayBackInfo.skillInterrupt.Count; i++)
                {
                    // Interrupts and cast results go to the same network-receive manager methods
                    // that take live server data.
                    SceneManager.Instance.m_netReceiveManger.OnPlayerSkillInterrupt(championsPlayBackInfo.skillInterrupt[i]);
                }
            }
            #endregion

            #region 伤害数据信息
            if (championsPlayBackInfo.battleOneCastDatas!=null)
            {
                for (int i = 0; i < championsPlayBackInfo.battleOneCastDatas.Count; i++)
                {
                    SceneManager.Instance.m_netReceiveManger.OnSCCastExport(championsPlayBackInfo.battleOneCastDatas[i]);
                }
            }
            #endregion
        }
        #region 移动
        /// <summary>
        /// 移动
        /// </summary>
        public void OnChampionsMove(CysaVel.PB.ChampionsMoveOperate data)
        {
            // Unknown players, and heroes with no scene view object, are ignored.
            EnginePlayer player = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                return;
            }
            EngineHero hero = player.mainHero;
            ViewActor viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(hero.guid);
            if (viewActor == null)
            {
                return;
            }

            // The target keeps the actor's current height, and only X and Z come from the record.
            // A positive speed starts a move toward the target at that speed, while zero or
            // negative goes to EndMovePos with the target.
            Vector3 targetPos = new Vector3(data.targetPosX, viewActor.LocalPosition.y, data.targetPosZ);
            if (data.moveSpeed > 0)
            {
                viewActor.StartMovePos(targetPos, data.moveSpeed);
            }
            else
            {
                viewActor.EndMovePos(targetPos);
            }
        }
        #endregion

        #region 技能移动
        public void OnRealAttackOperation(CysaVel.PB.PlayerHeroStartSkillOperation data)
        {
            EnginePlayer player = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(data.guid);
            if (player == null)
            {
                return;
            }
            EngineHero castHero = player.mainHero;
            // The recorded cast position takes the hero's current Y. The facing is built from the
            // recorded Y angle and stored both as a direction and as Euler angles.
            Vector3 srcVec = new Vector3(data.scenePosition.posX, castHero.LocalPosition.y, data.scenePosition.posZ);
            Vector3 srcForward = CommonUtil.EulerTVector(data.scenePosition.eulerY);
            castHero.saveSynclogicTargetDir = srcForward;
            castHero.saveSynclogicTargetEuler = CommonUtil.VectorTEuler(castHero.saveSynclogicTargetDir);

            // The locked target is optional; targetHero stays null when its guid is not found.
            EnginePlayer targetPlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(data.lockEnemyGuid);
            EngineHero targetHero = null;
            if (targetPlayer != null)
            {
                targetHero = targetPlayer.mainHero;
            }

            // castDist is used as a squared horizontal distance, because its square root is taken
            // below as the distance.
            float castDist = CommonUtil.SqrtDistanceNoY(castHero.LocalPosition, srcVec);

            if (castDist >= SceneManager.Instance.sceneConfigData.serverMoveRangeSqrtSapce)
            {
                Vector3 srcMoveDir = srcVec - castHero.LocalPosition;
                srcMoveDir.y = 0f;
                srcMoveDir.Normalize();

                // Any existing remote move is deleted before the new one is created, so at most
                // one is held. It heads along the flattened direction to the recorded position
                // with 0.3 and distance/0.3. For example, a squared distance of 4 gives a distance
                // of 2 and 2/0.3 ≈ 6.67, the rate that covers 2 units in 0.3.
                SceneManager.Instance.m_battleEngine.heroMoveEventManager.Delete(ref castHero.remoteSyncMoveLogic);
                castHero.remoteSyncMoveLogic = SceneManager.Instance.m_battleEngine.heroMoveEventManager.CreateEvent(castHero, srcMoveDir,
                            0.3f, Mathf.Sqrt(castDist) / 0.3f, true, true);
            }

            // Facing is set before the cast, so the skill starts from the recorded direction.
            castHero.Forward = srcForward;

            // skillId indexes the hero's skill collection; releasedTime and seedTime are passed
            // through unchanged.
            castHero.CastRemoteSkill(castHero.heroSkillManager.skills[data.skillId], targetHero,
                data.releasedTime, data.seedTime);
        }   
        #endregion


    }
}
