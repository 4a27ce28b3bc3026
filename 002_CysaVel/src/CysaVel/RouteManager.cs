/*
 * Drives automatic pathing of the player toward a position, which may be in another scene, and
 * reports the outcome through a route's doneCB or breakCB. The GoTo methods resolve a target from
 * table data into a RouteItem and pass it to StartRoute. StartRoute signals the previous route's
 * breakCB, then either starts a scene transfer or sends a move request through RouteToTarget.
 * After a scene change, the pending move resumes only when CheckContinueRoute is called.
 * OnTargetArrive completes an auto-route and runs doneCB. Joystick and skill input events are
 * transferred into SEvt_QuitRoute, which cancels an active auto-route, sends a cancel-move request
 * and runs breakCB. Only one route, m_curItem, is held at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class RouteManager
    {
        /// <summary>
        /// Lazily created singleton. Init runs on first access, and Release unregisters the
        /// handlers before dropping the instance.
        /// </summary>
        private static RouteManager s_instance;
        public static RouteManager Inst
        {
            get
            {
                if( s_instance == null)
                {
                    s_instance = new RouteManager();
                    s_instance.Init();
                }
                return s_instance;
            }
        }
        public static void Release()
        {
            if( s_instance != null)
            {
                s_instance.Destory();
            }
            s_instance = null;
        }
        private void Destory()
        {
            UnregisterEvnet();
        }

        /// <summary>
        /// The single active route, or null when idle. Arrival, quit and the transfer's second
        /// callback all clear it before running the route's callback, so a callback can start a new
        /// route without it being wiped.
        /// </summary>
        RouteItem m_curItem;
        public RouteItem CurItem { get { return m_curItem; } }

        /// <summary>
        /// Set when a route requests a scene change. CheckContinueRoute consumes it once to resume
        /// the move.
        /// </summary>
        bool m_isCrossScene = false;

        /// <summary>
        /// Target point most recently resolved by GoToNPC; within this class only GoToNPC sets it.
        /// </summary>
        private DictScenePointManager.Model m_saveTargetPoint = null;
        public DictScenePointManager.Model saveTargetPoint { get { return m_saveTargetPoint; } set { m_saveTargetPoint = value; } }

        /// <summary>
        /// True from the moment RouteToTarget sends a move request until arrival or a quit.
        /// OnTargetArrive and both quit handlers act only while it is set.
        /// </summary>
        bool m_isAutoRoute = false;
        public bool IsAutoRoute { get { return m_isAutoRoute; } set { m_isAutoRoute = value; } }

        public void Init()
        {
            // Joystick and skill input events are mapped to SEvt_QuitRoute, so taking manual
            // control cancels the auto-route through OnQuitRouteEvent.
            List<SceneEvent.Type> breakTypes = new List<SceneEvent.Type>();
            breakTypes.Add(SceneEvent.Type.Battle_SceneToLogic_JoyStick);
            breakTypes.Add(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest);
            breakTypes.Add(SceneEvent.Type.SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest);
            SceneEventManager.AddEventTransfer(breakTypes, SceneEvent.Type.SEvt_QuitRoute);

            RegisterEvent();
        }
        public void StartRoute(RouteItem item)
        {
            AutoBattleMgr.Inst.TempNormalRestore();

            // The previous route is notified before it is replaced, and m_curItem is overwritten
            // only after its breakCB returns.
            if ( m_curItem != null && m_curItem.breakCB != null)
            {
                m_curItem.breakCB();
            }
            m_curItem = item;

            // A sceneId of 0 or less means the target is in the current scene. Example: GoToTarget
            // uses -1, so its routes always move locally.
            if(!CheckInSameScene(m_curItem.sceneId) && m_curItem.sceneId > 0)
            {
                GoToTargetScene(m_curItem.sceneId);   
            }
            else
            {
                RouteToTarget();
            }
        }

        /// <summary>
        /// Changes scene without creating a new route. doneCB replaces the current route's doneCB
        /// only when a route exists. Nothing happens, and no callback runs, if the player is
        /// already in that scene or sceneid is 0 or less.
        /// </summary>
        public void GoToScene(int sceneid, Void_Void doneCB = null)
        {
            if (!CheckInSameScene(sceneid) && sceneid > 0)
            {
                if (m_curItem != null)
                {
                    m_curItem.doneCB = doneCB;
                }
                GoToTargetScene(sceneid);
            }
        }

        private bool CheckInSameScene(int sceneId)
        {
            int curSceneId = SceneManager.Instance.GetCurMmoSceneData().sence_id;
            return curSceneId == sceneId;
        }
        /// <summary>
        /// If the scene resources are not downloaded, the current route's breakCB runs but
        /// m_curItem is kept. Otherwise the transfer loader gets two callbacks: the first sets
        /// m_isCrossScene and requests the scene change, and the second clears the route and runs
        /// its breakCB.
        /// </summary>
        private void GoToTargetScene(int sceneId)
        {
            DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(sceneId);
            if (!AssetExpandUpdateManager.Instance.IsSceneDownloadOK(sceneModel.sence_res_id))
            {
                if (m_curItem != null && m_curItem.breakCB != null)
                {
                    m_curItem.breakCB();
                }
                return;
            }
            TransferLoadingMgr.Inst.StartTransferLoading(
                () =>
                {
                    m_isCrossScene = true;
                    SceneManager.Instance.RequestChangeMmoScene(sceneId);
                },
                () =>
                {
                    if (m_curItem != null)
                    {
                        RouteItem breakItem = m_curItem;
                        m_curItem = null;
                        if (breakItem.breakCB != null)
                        {
                            breakItem.breakCB();
                        }
                    }
                }
             );
        }
        /// <summary>
        /// Resumes a route interrupted by a scene change. The move runs from a zero-delay timer
        /// rather than inline. The flag is cleared at once, so repeated calls before the timer
        /// fires do not queue extra moves.
        /// </summary>
        public void CheckContinueRoute()
        {
            if ( m_isCrossScene )
            {
                TimerFactory.GetInstance().CreateAndStart( 0, (string s) =>
                {
                    RouteToTarget();

                }, false, false );

                m_isCrossScene = false;
            }
        }
        /// <summary>
        /// Returns with no callback when there is no player actor or no route. In the first case
        /// the route stays pending in m_curItem.
        /// </summary>
        private void RouteToTarget()
        {
            if( SceneManager.Instance.m_battleView.PlayerObjCtrl == null)
            {
                return;
            }
            if( m_curItem == null)
            {
                return;
            }
            Vector3 pos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition;

            // Being within interval + 0.2 of the target completes the route at once, with no move
            // sent. Example: with interval 1.3, a distance of 1.4 is below 1.5 and counts as
            // arrived, while 1.6 sends a move. GoToItem leaves interval at 0, so its threshold is
            // 0.2.
            if ((pos - m_curItem.pos).magnitude < m_curItem.interval + 0.2)
            {
                Void_Void cb = m_curItem.doneCB;
                m_curItem = null;
                if (cb != null)
                {
                    cb();
                }
                return;
            }

            // Set before sending, so that arrival and the quit handlers recognise this as an
            // active auto-route.
            m_isAutoRoute = true;
            SceneEvent_SceneToLogic_RequestMove reqMove = new SceneEvent_SceneToLogic_RequestMove();
            reqMove.guid = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.guid;
            reqMove.targetPos = m_curItem.pos;
            reqMove.interval = m_curItem.interval;
            SceneEventManager.SendEvent(reqMove);

            // For task id 10215 the follow indicator is shown instead of the auto-route one. The
            // same id test picks the matching hide call on arrival and on quit.
            if (m_curItem != null && m_curItem.taskId == 10215)
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.ShowAutoFollow( Battle.HeadTaskState.follow );
            }
            else
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.ShowAutoRoute();
            }
        }

        public void OnTargetArrive()
        {
            // With no route, this logs an error and returns. With a route but m_isAutoRoute false,
            // nothing happens and m_curItem stays set.
            if( m_curItem == null )
            {
                LogFact.Inst().LogError("OnTargetArrive() 当前寻路对象已不存在!!!");
                return;
            }
            if ( m_isAutoRoute )
            {
                m_isAutoRoute = false;
                if (m_curItem != null && m_curItem.taskId == 10215)
                {
                    SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoFollow(Battle.HeadTaskState.none);
                }
                else
                {
                    SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoRoute();
                }

                // The callback is read before m_curItem is cleared, so the route is already idle
                // while doneCB runs.
                Void_Void cb = m_curItem.doneCB;
                m_curItem = null;
                if( cb != null )
                {
                    cb();
                }
            }
        }
        /// <summary>
        /// Resolves the NPC's scene and position point from the tables, records the point in
        /// saveTargetPoint, and routes with a 1.3 arrival radius. A missing NPC or scene row logs
        /// an error and returns without running either callback.
        /// </summary>
        public void GoToNPC(int npcId, Void_Void doneCB = null, Void_Void breakCB = null )
        {
            DictSceneNpc.Model m_dict = DictDataManager.Instance.dictSceneNpc.GetModel(npcId);
            if (m_dict == null)
            {
                LogFact.Inst().LogError("填的NPCid 找不到!!! npcId=" + npcId + "在表 scene_npc");
                return;
            }

            if (DictDataManager.Instance.dictScene.GetModel(m_dict.scene_id) == null)
            {
                LogFact.Inst().LogError("error! cant find sceneId=" + m_dict.scene_id + "in table " + "Scene");
                return;
            }
            string resId = DictDataManager.Instance.dictScene.GetModel(m_dict.scene_id).sence_res_id;

            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(resId, m_dict.position_id);
            saveTargetPoint = point;

            RouteItem item = new RouteItem();
            item.sceneId = m_dict.scene_id;
            item.pos = new Vector3(point.positionx, point.PositionY, point.positionz);
            item.interval = 1.3f;
            item.breakCB = breakCB;
            item.doneCB = doneCB;
            StartRoute(item);
        }
        /// <summary>
        /// Uses the same lookup as GoToNPC but only measures distance; it starts no route and does
        /// not touch saveTargetPoint. It returns false for another positive scene id, and true
        /// within 1.3 + 0.2 = 1.5 units. A scene id of 0 or less counts as the current scene.
        /// </summary>
        public bool IsNearNpc(int npcId)
        {
            DictSceneNpc.Model m_dict = DictDataManager.Instance.dictSceneNpc.GetModel(npcId);
            if (m_dict == null)
            {
                LogFact.Inst().LogError("填的NPCid 找不到!!! npcId=" + npcId + "在表 scene_npc");
                return false;
            }

            if (DictDataManager.Instance.dictScene.GetModel(m_dict.scene_id) == null)
            {
                LogFact.Inst().LogError("error! cant find sceneId=" + m_dict.scene_id + "in table " + "Scene");
                return false;
            }
            string resId = DictDataManager.Instance.dictScene.GetModel(m_dict.scene_id).sence_res_id;

            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(resId, m_dict.position_id);

            RouteItem item = new RouteItem();
            item.sceneId = m_dict.scene_id;
            item.pos = new Vector3(point.positionx, point.PositionY, point.positionz);
            item.interval = 1.3f;

            if (!CheckInSameScene(m_dict.scene_id) && m_dict.scene_id > 0)
            {
                return false;
            }
            Vector3 pos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition;

            if ((pos - item.pos).magnitude < item.interval + 0.2)
            { 
                return true;
            }
            return false;
        }
        public void GoToItem(int itemId, Void_Void doneCB = null, Void_Void breakCB = null )
        {
            DictSceneItem.Model m_dict = DictDataManager.Instance.dictSceneItem.GetModel(itemId);
            string resId = DictDataManager.Instance.dictScene.GetModel(m_dict.scene_id).sence_res_id;

            List<int> positionIds = m_dict.position_id;
            // Picks one of the item's points from the current time in milliseconds. Example:
            // Time.time 12.345 gives 12345 % 3 = 0 for three points, so the first point is chosen.
            int index = (int)(Time.time*1000) % positionIds.Count;

            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(resId, positionIds[index]);

            RouteItem item = new RouteItem();
            item.sceneId = m_dict.scene_id;
            item.pos = new Vector3(point.positionx, point.PositionY, point.positionz);

            item.breakCB = breakCB;
            item.doneCB = doneCB;
            StartRoute(item);
            return;
        }

        /// <summary>
        /// taskId is carried onto the item so that RouteToTarget and the arrival and quit handlers
        /// can choose between the follow and route indicators.
        /// </summary>
        public void GoToScenePosition(int sceneId, int positionId, Void_Void doneCB = null, Void_Void breakCB = null, float interval = 0, int taskId = 0)
        {
            string resId = DictDataManager.Instance.dictScene.GetModel(sceneId).sence_res_id;
            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(resId, positionId);

            RouteItem item = new RouteItem();
            item.sceneId = sceneId;
            item.pos = new Vector3(point.positionx, point.PositionY, point.positionz);

            item.breakCB = breakCB;
            item.doneCB = doneCB;
            item.interval = interval;
            item.taskId = taskId;
            StartRoute(item);
        }

        public void GoToTarget(Vector3 pos, Void_Void doneCB = null, Void_Void breakCB = null, float interval = 0, bool ignorePage = false, int taskId = 0)
        {
            RouteItem item = new RouteItem();
            // A sceneId of -1 makes StartRoute always route within the current scene. ignorePage
            // is only stored on the item; this class never reads it.
            item.sceneId = -1;
            item.pos = pos;
            item.breakCB = breakCB;
            item.doneCB = doneCB;
            item.interval = interval;
            item.ignorePage = ignorePage;
            item.taskId = taskId;
            StartRoute(item);
        }

        public void RegisterEvent()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_Page_Open, OnUIPageEvent);
            SceneEventManager.Register(SceneEvent.Type.SEvt_QuitRoute, OnQuitRouteEvent);
            SceneEventManager.Register(SceneEvent.Type.SEvt_Task_Btn_Click, OnTaskCellClick);
        }
        public void UnregisterEvnet()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_Page_Open, OnUIPageEvent);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_QuitRoute, OnQuitRouteEvent);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Task_Btn_Click, OnTaskCellClick);
        }
        private void OnUIPageEvent(SceneEvent evt)
        {
            SEvt_UI_Page_Open pageOpenEvt = evt as SEvt_UI_Page_Open;
        }
        /// <summary>
        /// Only acts while an auto-route is active. It hides the indicator, clears the route, sends
        /// a cancel-move request, and runs breakCB last.
        /// </summary>
        private void OnQuitRouteEvent(SceneEvent evt)
        {
            if (m_isAutoRoute)
            {
                LogFact.Inst().LogMsg("Quit Route!!!");
                m_isAutoRoute = false;

                if (m_curItem != null && m_curItem.taskId == 10215)
                {
                    SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoFollow(Battle.HeadTaskState.none);
                }
                else
                {
                    SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoRoute();
                }

                RouteItem breakItem = m_curItem;
                m_curItem = null;

                SceneEvent_SceneToLogic_RequestCancleMove cancleMove = new SceneEvent_SceneToLogic_RequestCancleMove();
                SceneEventManager.SendEvent(cancleMove);
                LogFact.Inst().LogMsg("OnQuitRouteEvent()  取消寻路");

                if (breakItem != null && breakItem.breakCB != null)
                {
                    breakItem.breakCB();
                }
            }
        }
        /// <summary>
        /// Same sequence as OnQuitRouteEvent, except it always hides the auto-route indicator,
        /// whatever the route's taskId.
        /// </summary>
        private void OnTaskCellClick(SceneEvent evt)
        {
            if (m_isAutoRoute)
            {
                LogFact.Inst().LogMsg("Quit Route!!!");
                m_isAutoRoute = false;

                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoRoute();

                RouteItem breakItem = m_curItem;
                m_curItem = null;

                SceneEvent_SceneToLogic_RequestCancleMove cancleMove = new SceneEvent_SceneToLogic_RequestCancleMove();
                SceneEventManager.SendEvent(cancleMove);
                LogFact.Inst().LogMsg("OnQuitRouteEvent()  取消寻路");

                if (breakItem != null && breakItem.breakCB != null)
                {
                    breakItem.breakCB();
                }
            }
        }
    }

    /// <summary>
    /// One routing target. sceneId of 0 or less means the current scene. interval is the arrival
    /// radius, and a distance below interval + 0.2 counts as arrived.
    /// </summary>
    public class RouteItem
    {
        public int sceneId;
        public Vector3 pos;
        public float interval;
        public bool ignorePage;
        public Void_Void breakCB;
        public Void_Void doneCB;
        public int taskId;
    }
}
