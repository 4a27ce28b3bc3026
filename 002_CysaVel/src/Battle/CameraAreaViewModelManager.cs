/*
 * Decides which player models are fully loaded, which are unloaded and which get a simplified
 * model, based on the camera's ground area and a cap on rendered players. StartRunning registers
 * for the battle-start event, and OnStartBattleRunning then turns on the working flag and takes
 * the first camera heading. After that, each OrderUpdate call in an MMO scene or battle is
 * throttled by a configured interval. It measures the camera's horizontal heading as an angle and
 * passes it to SortAndSetViewModel. SortAndSetViewModel sorts players by recent activity and then
 * by rotated depth, and uses AddAndSortByZ to reject players stacked too tightly behind others.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using Battle;
using System;
using Battle.Engine;

namespace Battle
{
public class CameraAreaViewModelManager: MonoBehaviour
{
    /// <summary>
    /// Stays false until the battle-start event arrives, and goes false again on Release;
    /// OrderUpdate and DrawGizmos do nothing while it is false.
    /// </summary>
    public bool working;
    // 检测分析变化
    public Vector3 lastDetectDir;
    /// <summary>
    /// Heading in degrees, computed as atan2(z, x) minus 90; it is reused unchanged while the
    /// camera's flat forward vector stays the same.
    /// </summary>
    public double lastDetectAngle;
    public float lastDetectTime;
    /// <summary>
    /// Only stored here: the main player's position at the latest detection pass.
    /// </summary>
    public Vector3 lastDetectPos;
    public float mainPlayerIdleTimer;
    // 绘制辅助
    public Color drawColor = new Color(1,1,0,1);

    // 限制
    private float ZD = 0.2f;//z轴间隔
    private float YD = 0.2f;//y轴间隔
    private float XD = 0.15f;//x轴间隔<0.15
    /// <summary>
    /// A candidate is rejected once this many earlier, shallower actors fall inside the ZD, YD and
    /// XD box around it.
    /// </summary>
    private int limitCount = 2;//最多允许角色层级

    /// <summary>
    /// Only subscribes; the state is filled in later by OnStartBattleRunning, so OrderUpdate stays
    /// idle until the battle actually starts.
    /// </summary>
    public void StartRunning()
    {
        working = false;
        SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartBattleRunning);
    }

    void OnStartBattleRunning(object obj)
    {
        working = true;
        lastDetectDir = SceneCameraMgr.Instance.GetCurCamera().transform.forward;
        lastDetectDir.y = 0;
        // Example: a camera facing +Z gives atan2(1, 0) = 90 degrees, which becomes 0; a camera
        // facing +X gives 0 - 90 = -90.
        lastDetectAngle = Math.Atan2(lastDetectDir.z, lastDetectDir.x) * 180.0 / Math.PI - 90.0;
        lastDetectTime = Time.time;
        mainPlayerIdleTimer = 0f;
    }

    public void Release()
    {
        working = false;
        SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartBattleRunning);
    }

    public void OrderUpdate()
    {
        // Returns only when neither the scene type nor the battle type is MMO, so either one alone
        // is enough to proceed.
        if (SceneManager.Instance.sceneType != SceneType.MMO &&
            SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            return;

        if (working == false)
            return;
        // Throttles the pass; with a 0.5 s interval, calls in between return early, and
        // lastDetectTime is reset only after a pass runs.
        if (Time.time - lastDetectTime < SceneManager.Instance.sceneConfigData.detectLocalPlayerTimeSpace)
            return;
        // 执行更新限制机制
        var cam = SceneCameraMgr.Instance.GetCurCamera();
        var nowDir = cam.transform.forward;
        nowDir.y = 0;
        // 仅当方向改变时记录
        if (lastDetectDir.x != nowDir.x ||
            lastDetectDir.z != nowDir.z)
        {
            double nowAngle = Math.Atan2(nowDir.z, nowDir.x) * 180.0 / Math.PI - 90.0;
            lastDetectDir = nowDir;
            lastDetectAngle = nowAngle;
        }
        lastDetectTime = Time.time;
        lastDetectPos = SceneManager.Instance.m_battleEngine.mainPlayerHero.LocalPosition;
        // Runs even when the heading has not changed, using the angle cached from the last change.
        SortAndSetViewModel(lastDetectAngle);
    }

    public void SetViewModelCount(int count)
    {
        SceneManager.Instance.sceneConfigData.playerModelMaxCount = count;
        // Re-sorts right away so the new cap takes effect, but with a heading of 0 rather than
        // lastDetectAngle.
        SortAndSetViewModel(0.0);
    }

    //视野内，最多进近玩家数和层级，&& 可看到
    //排序方案：视野内&&不与更靠近相机的角色重叠>近处角色>视野外角色
    //加载视野内角色。如果无冲突且层级小于限制则会渲染
    //加载视野外角色。当摄像机在移动时不加载。
    //隐藏视野外角色。不可见部分简化模型和头部名字，可见部分渲染
    public void SortAndSetViewModel(double angle)
    {
        E_Debug.LogWarningSpe("DetectViewModel");
        ViewManager view = SceneManager.Instance.m_battleView;
        Vector3 playerPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition;

        //按照IsInCameraView标识可分为两组，按照角色容量表输出需要显示的前几个，然后规划’不可见且不是必要角色‘
        //前者使用BattleView的LoadViewModel方法加载，后者使用UnLoad
        ViewActor localViewActor = null;
        Vector3 camViewPos;
        Vector3 camViewAxisLX;
        Vector3 camViewAxisLZ;
        Vector3 camViewAxisUZ;
        // Fills the camera's ground rectangle, which is used below to split actors into inside and
        // outside the view.
        view.GetSceneCameraViewArea(out camViewPos, out camViewAxisLX, out camViewAxisLZ, out camViewAxisUZ);
        var hideActors = new List<ViewActor>();
        var showActors = new List<ViewActor>();
        // NPCs only get their distance and in-view flag updated here; they are never loaded or
        // unloaded by this method.
        foreach (var action in view.Npcs.Values)
        {
            if (CommonUtil.PointInRectCenterAtDown(action.LocalPosition, camViewPos, camViewAxisLX, camViewAxisLZ, camViewAxisUZ))
            {
                action.sqrtDis2CameraViewPos = CommonUtil.SqrtDistanceNoY(action.LocalPosition, playerPos);
                action.heroInCameraViewArea = true;
            }
            else
            {
                // Adds the squared X_Length to the distance of actors outside the view, so any of
                // them rank behind every actor inside it, while LocalPosition itself stays
                // unchanged.
                action.sqrtDis2CameraViewPos = CommonUtil.SqrtDistanceNoY(action.LocalPosition, playerPos) + SceneAreaManager.X_Length * SceneAreaManager.X_Length;
                action.heroInCameraViewArea = false;
            }
        }
        foreach (var action in view.Players.Values)
        {
            if (CommonUtil.PointInRectCenterAtDown(action.LocalPosition, camViewPos, camViewAxisLX, camViewAxisLZ, camViewAxisUZ))
            {
                action.sqrtDis2CameraViewPos = CommonUtil.SqrtDistanceNoY(action.LocalPosition, playerPos);
                action.heroInCameraViewArea = true;
                if (action.instHeroData != null &&
                    action.instHeroData.player != null &&
                    action.instHeroData.player.playerID == NetManager.Instance.playerID)
                {
                    // The local player is taken out of the activity sort and later put at index 0,
                    // so it is always processed first.
                    localViewActor = action;
                    continue;
                }
                //显示
                AddAndSortByLastActiveTime(showActors, action);
            }
            else
            {
                // 不能扰乱原始坐标
                action.sqrtDis2CameraViewPos = CommonUtil.SqrtDistanceNoY(action.LocalPosition, playerPos) + SceneAreaManager.X_Length * SceneAreaManager.X_Length;
                action.heroInCameraViewArea = false;
                // Only remote players whose full model is currently loaded are queued for
                // unloading; the local player is never unloaded here.
                if (action.actorModel != null && action.actorModel.IsLoadModelObj())
                    if (action.instHeroData != null &&
                        action.instHeroData.player != null &&
                        action.instHeroData.player.playerID != NetManager.Instance.playerID)
                    {
                        hideActors.Add(action);
                    }
            }
        }
        // 档次排序
        if(localViewActor!=null)
            showActors.Insert(0, localViewActor);
        for (int i = 0; i < hideActors.Count; i++)
            SceneManager.Instance.m_battleView.UnLoadViewModel(hideActors[i]);
        hideActors.Clear();
        // This is min(cap, candidates). Example: a cap of 3 and 5 candidates gives 3, so at most
        // three actors take the load branch.
        var usedCount = SceneManager.Instance.sceneConfigData.playerModelMaxCount >= showActors.Count ? showActors.Count : SceneManager.Instance.sceneConfigData.playerModelMaxCount;
        var haveShowActors = new List<ViewActor>();
        var haveHideActors = new List<ViewActor>();

        for (int i = 0; i < showActors.Count; i++)
        {
            var act = showActors[i];
            act.relativePos = act.LocalPosition - playerPos;
            // The offset from the player is rotated by the heading, and the z of the result is the
            // depth key used by AddAndSortByZ.
            act.relativePos = CommonUtil.Rotation(act.relativePos, angle);
            // Because of &&, AddAndSortByZ runs only while slots remain. A candidate rejected for
            // overlap falls to the final else and is unloaded or simplified, and it does not use
            // up a slot.
            if (usedCount > 0 && AddAndSortByZ(haveShowActors, act))
            {
                if (!act.actorModel.IsLoadModelObj())
                    SceneManager.Instance.m_battleView.LoadViewModel(act);
                usedCount--;
            }
            //如果是本机角色，将本机角色留下
            else if (usedCount <= 0 &&
                act.instHeroData != null &&
                act.instHeroData.player != null &&
                act.instHeroData.player.playerID == NetManager.Instance.playerID)
            {
                // With the cap already used up, the local player is still inserted and loaded,
                // because AddAndSortByZ always returns true for it.
                if (AddAndSortByZ(haveShowActors, act) && !act.actorModel.IsLoadModelObj())
                    SceneManager.Instance.m_battleView.LoadViewModel(act);
            }
            else
            {
                // An actor that gets no slot or overlaps too much loses its full model if it has
                // one; otherwise it gets the simple model.
                if (act.actorModel.IsLoadModelObj())
                    SceneManager.Instance.m_battleView.UnLoadViewModel(act);
                else
                    act.LoadSimpleModel();
            }
        }
    }

    /// <summary>
    /// Binary insertion that keeps the list in descending remoteActiveTime order. An empty list
    /// just appends, and the local player goes straight to the front.
    /// </summary>
    private void AddAndSortByLastActiveTime(List<ViewActor> showActors, ViewActor rc)
    {
        int low = 0;
        int high = showActors.Count - 1;
        int mid = (low + high) / 2;
        if (high == -1)
        {
            showActors.Add(rc);
            return;
        }
        else if (rc.instHeroData.player.playerID == NetManager.Instance.playerID)
        {
            showActors.Insert(low, rc);
            return;
        }
        else
        {
            var _z = rc.instHeroData.remoteActiveTime;
            while (high >= low) // 判断循环条件
            {
                var z = showActors[mid].instHeroData.remoteActiveTime;
                if (_z == z)
                {
                    // On an equal time the new actor goes right after the match. Example: with
                    // times [9, 5, 2], inserting 5 gives [9, 5, 5, 2].
                    showActors.Insert(mid + 1, rc);
                    return;
                }
                else if (_z < z)  // 判断大小
                {
                    low = mid + 1;
                }
                else
                {
                    high = mid - 1;
                }
                mid = (low + high) / 2;
            }

            showActors.Insert(low, rc);
            return;
        }
    }

    /// <summary>
    /// Inserts the actor in ascending relativePos.z order, placing it before any equal z. It then
    /// decides whether the actor may be shown by counting the shallower neighbours that crowd it.
    /// </summary>
    private bool AddAndSortByZ(List<ViewActor> showActors, ViewActor rc)
    {
        int low = 0;
        int high = showActors.Count - 1;
        int mid = (low + high) / 2;
        float _z = rc.relativePos.z;
        if (high == -1)
            showActors.Add(rc);
        else
        {
            while (high >= low) // 判断循环条件
            {
                var z = showActors[mid].relativePos.z;
                if (_z > z)  // 判断大小
                {
                    low = mid + 1;
                }
                else
                {
                    high = mid - 1;
                }
                mid = (low + high) / 2;
            }

            // The actor stays in the list even if false is returned below, so it still counts in
            // the overlap checks of later candidates.
            showActors.Insert(low, rc);
        }
        //为匹配玩家范围执行容忍
        if (rc.instHeroData.player.playerID == NetManager.Instance.playerID)
            return true;
        // Actors whose moveTimer is positive skip the crowding check and are always accepted.
        if (rc.moveTimer > 0)
            return true;
        Vector3 cur = rc.relativePos;
        //寻找立体空间是否不重叠
        int limit = 0;
        for (int i = low - 1; i >= 0; i--)
        {
            var c = showActors[i];
            var vcpos = c.relativePos;
            // The list is sorted by z, so once an earlier actor is ZD (0.2) or more shallower,
            // every remaining one is too and the scan stops.
            if (_z - vcpos.z >= ZD)
            {
                break;
            }
            // Skips earlier actors that are more than YD lower than the candidate.
            if (rc.LocalPosition.y - c.LocalPosition.y > YD)
            {
                continue;
            }
            var gap = cur.x - vcpos.x;
            // Counts neighbours within XD sideways. Example: a candidate at z 1.0 with neighbours
            // at z 0.9 and 0.85, x gaps 0.1 and -0.05, and similar heights reaches 2 and is
            // rejected.
            if (gap < XD && gap > -XD)
            {
                limit += 1;
                if (limit >= limitCount)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Editor helper: draws the near-to-far span of the camera's view along its flattened forward
    /// direction at the player's height, plus a crossbar X_Length wide at the near edge.
    /// </summary>
    public void DrawGizmos()
    {
        if(working == false)
            return;
        if (SceneCameraMgr.Instance.GetCurCamera() == null)
            return;
        Gizmos.color = drawColor;
        Vector3 targetPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition;
        var trans = SceneCameraMgr.Instance.GetCurCamera().transform;
        Vector3 vec = trans.forward;
        vec.y = 0;
        vec.Normalize();
        // 分别为左边分线，右边分线
        Vector3 axisL = CommonUtil.Rotation(vec, 90);
        Vector3 lVec = CommonUtil.Rotation(vec, SceneCameraMgr.Instance.GetCurCamera().fieldOfView);
        Vector3 rVec = CommonUtil.Rotation(vec, -SceneCameraMgr.Instance.GetCurCamera().fieldOfView);

        var toPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition - trans.position;
        // Projecting onto the down axis keeps only the vertical part, so its magnitude is the
        // camera's height above the player.
        var toXZPos = Vector3.Project(toPos, Vector3.down);
        var toForwardPos = Vector3.Project(toPos, vec);
        var nowAngle = (90.0f - trans.eulerAngles.x);
        var fov = SceneCameraMgr.Instance.GetCurCamera().fieldOfView;
        var sl = Mathf.Tan((nowAngle - fov / 2) * Mathf.Deg2Rad);
        // Near and far ground distances are height times tan of the angle from vertical, minus or
        // plus half the vertical FOV. The far angle is capped at 89 degrees, where tan is about
        // 57. Example: a pitch of 45, FOV 30 and height 10 give about 5.77 and 17.32.
        var sr = Mathf.Tan((Mathf.Min(89, nowAngle + fov / 2)) * Mathf.Deg2Rad);
        var lhm = toXZPos.magnitude * sl;
        var rhm = toXZPos.magnitude * sr;
        var lpoint = vec * lhm + trans.position;
        lpoint.y = targetPos.y;
        var rpoint = vec * rhm + trans.position;
        rpoint.y = targetPos.y;
        Gizmos.DrawLine(lpoint, rpoint);
        // axisL is forward turned by 90 degrees, so this segment crosses the span at its near
        // point.
        Gizmos.DrawLine(lpoint - axisL * SceneAreaManager.X_Length/2, lpoint + axisL * SceneAreaManager.X_Length/2);
    }
}
}
