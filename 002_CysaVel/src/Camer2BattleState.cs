/*
 * Battle camera state that, on every update, places the camera's pivot axis between the camera
 * target actor and its attacked enemy and pulls the camera back along the axis's local z until
 * both fit the view. Enter resets the turn flags, snaps the axis to the battle rotation and runs
 * the same update once. When the target actor goes from running back to idle, the axis yaw turns
 * to look across the line between actor and enemy. If a big float state exists, a second pass
 * overrides distance, pitch, yaw and pivot position with flight rules.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;
public class Camer2BattleState : CamerBaseState
{
	private SceneCamera m_sceneCamera;
    private bool IsTurnAngle; // 是否是准备转角色的Y轴朝向
    private float m_modelDownBound;  // 底部的偏移, 随着需要翻转机的移动而变化
    
	public Camer2BattleState(Battle.CameraState state,CamerBase controller):base(state,controller)
	{
	}
	
	public override void Enter() // 进入
	{
        IsTurnAngle = false;
        m_modelDownBound = 0;
        m_sceneCamera = ai_controller.m_sceneCamera;
        m_sceneCamera.targetAxis.localEulerAngles = m_sceneCamera.battleAxisRotaion;
        UpdateBattle();
	}
	
	public override void Update() // 执行
	{
		UpdateBattle();
	}

    /// <summary>
    /// Signed yaw of the actor-to-enemy direction on the ground plane, then whichever perpendicular
    /// (yaw minus or plus 90) is nearer the current axis yaw by ViewTools.GetNearAngle; ties take
    /// the plus side. Example: an enemy straight along +x gives 90, so the candidates are 0 and
    /// 180.
    /// </summary>
    private float GetAngleY()
    {
        Vector3 newRotaion = Vector3.zero;
        float angleY = 0;
        Vector3 dir = SceneManager.Instance.m_battleView.attackEnemyActor.gameObject.transform.position - SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
        Vector2 dir2 = new Vector2(dir.x, dir.z);
        angleY = GetAngle(dir2);
        // 选择顺time或逆time
        float angle2 = angleY - 90;
        float angle3 = angleY + 90;
        float curAngleY = m_sceneCamera.curAxis.localEulerAngles.y;
        float deltaAngle2 =  ViewTools.GetNearAngle(angle2 - curAngleY); // 计算两个角度的差值
        float deltaAngle3 = ViewTools.GetNearAngle(angle3 - curAngleY);
        if(Mathf.Abs(deltaAngle2) < Mathf.Abs(deltaAngle3))
        {
            angleY = angle2;
        }
        else
        {
            angleY = angle3;
        }
        return angleY;
    }
    private void UpdateBattle()
    {
        if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null)
            {
                // Running arms the turn and sets m_modelDownBound to 8, which widens the upper
                // framing margin in GetMinZPosition while the actor moves.
                if (SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.RUN)
                {
                    IsTurnAngle = true;
                    m_modelDownBound = 8f;
                }
                // The turn fires once, on the first idle update after running, and then disarms.
                if (SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.IDLE && IsTurnAngle)
                {
                    IsTurnAngle = false;
                    m_modelDownBound = 0f;
                    m_sceneCamera.targetAxis.localEulerAngles = new Vector3(m_sceneCamera.battleAxisRotaion.x, GetAngleY(), m_sceneCamera.battleAxisRotaion.z);
                }
                
            }
            Vector3 axisPos = Vector3.zero;
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null)
            {
                // Horizontally the pivot is the midpoint of actor and enemy, but its height
                // follows the actor alone, raised by modelHeight.
                axisPos = (SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position +
                          SceneManager.Instance.m_battleView.attackEnemyActor.gameObject.transform.position) / 2f;
                var player = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
                axisPos.y = player.y;
                axisPos.y += m_sceneCamera.modelHeight;
                m_sceneCamera.targetAxis.position = axisPos;
            }
            else
            {
                axisPos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
                axisPos.y += m_sceneCamera.modelHeight;
                m_sceneCamera.targetAxis.position = axisPos;
            }
            m_sceneCamera.syncAxisRotationSpeed = m_sceneCamera.battleRotaionSpeed;
            
            //////////////////////////////////////
            /// camera
            /// /////////////////////////////////
            // 目标直线距离
            Vector3 enemyPos = Vector3.zero;
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null)
            {
                // With no enemy, enemyPos stays at the world origin and is left out of the
                // framing list below.
                enemyPos = SceneManager.Instance.m_battleView.attackEnemyActor.gameObject.transform.position;
            }
            Vector3 dis = enemyPos - axisPos;
            float enemyDis = dis.magnitude;

            // tmpListTargets is a shared scratch list refilled before each CalCameraZOfMultiEnemy
            // call.
            tmpListTargets.Clear();
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null)
                tmpListTargets.Add(enemyPos);
            tmpListTargets.Add(axisPos);
            float z1 = CalCameraZOfMultiEnemy(tmpListTargets);
            // 最小调整距离
            if (z1 > -m_sceneCamera.battleCameraMinPositionZ)
            {
                z1 = -m_sceneCamera.battleCameraMinPositionZ;
            }

            // The two clamps keep z1 between battleMultiCameraMaxZ and -battleCameraMinPositionZ;
            // the far clamp runs second, so it wins if the limits cross. Example: with limits -30
            // and -5, a computed -40 becomes -30 and -2 becomes -5.
            if (z1 < m_sceneCamera.battleMultiCameraMaxZ)
            {
                z1 = m_sceneCamera.battleMultiCameraMaxZ;
            }
            // The camera sits on the axis's local z line, so z1 is its signed distance from the
            // pivot, negative meaning behind it.
            m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, z1);

            //////////////////////////////////////////////////////////
            /// 飞行状态
            /// ///////////////////////////////////////////////////
            if (m_sceneCamera.aiBigFloatState != null && SceneManager.Instance.m_battleView.attackEnemyActor != null)
            {
                Vector3 enemyPos1 = Vector3.zero;
                enemyPos1 = SceneManager.Instance.m_battleView.attackEnemyActor.gameObject.transform.position;

                Vector3 dis1 = enemyPos1 - axisPos;
                float enemyDis1 = dis1.magnitude;

                tmpListTargets.Clear();
                tmpListTargets.Add(enemyPos1);
                // Flight distance starts at minus (0.4 times the pivot-to-enemy distance plus 7);
                // Max then keeps whichever of this and the framing result is nearer the pivot.
                // Example: distance 10 gives -11, and a framing result of -8 makes it -8.
                float z2 = -enemyDis1 * 0.4f - 7f;
                float z3 = CalCameraZOfMultiEnemy(tmpListTargets);
                z2 = Mathf.Max(z2, z3);
                if (z2 > -m_sceneCamera.floatCameraMinPositionZ)
                {
                    z2 = -m_sceneCamera.floatCameraMinPositionZ;
                }

                if (z2 < m_sceneCamera.battleMultiCameraMaxZ)
                {
                    z2 = m_sceneCamera.battleMultiCameraMaxZ;
                }
                m_sceneCamera.targetCamera.transform.localPosition = new Vector3(0, 0, z2);

                Vector3 aixRotaion = m_sceneCamera.targetAxis.localEulerAngles;
                // Pitch rises linearly with GroudSpacHeight(), scaled by floatDeltaRotationX.
                aixRotaion.x = m_sceneCamera.battleAxisRotaionX + m_sceneCamera.floatDeltaRotationX * m_sceneCamera.aiBigFloatState.GroudSpacHeight();
                if (!m_sceneCamera.aiBigFloatState.IsOnGround())
                {
                    // Airborne, the yaw is chosen as in GetAngleY but from the pivot-to-enemy
                    // direction with floatAxisOffsetRotation in place of 90 degrees, and the axis
                    // turns at normalRotaionSpeed.
                    Vector2 dir2 = new Vector2(dis1.x, dis1.z);
                    float angleY = GetAngle(dir2);
                    // 选择顺time或逆time
                    float angle2 = angleY - m_sceneCamera.floatAxisOffsetRotation;
                    float angle3 = angleY + m_sceneCamera.floatAxisOffsetRotation;
                    float curAngleY = m_sceneCamera.curAxis.localEulerAngles.y;
                    float deltaAngle2 =  ViewTools.GetNearAngle(angle2 - curAngleY); // 计算两个角度的差值
                    float deltaAngle3 = ViewTools.GetNearAngle(angle3 - curAngleY);
                    if(Mathf.Abs(deltaAngle2) < Mathf.Abs(deltaAngle3))
                    {
                        angleY = angle2;
                    }
                    else
                    {
                        angleY = angle3;
                    }
                    aixRotaion.y = angleY;
                    m_sceneCamera.syncAxisRotationSpeed = m_sceneCamera.normalRotaionSpeed;
                }

                m_sceneCamera.targetAxis.localEulerAngles = aixRotaion;

                if (m_sceneCamera.aiBigFloatState.IsOnGround())
                {
                    // Shifts the pivot toward the enemy by 0.8 times the distance to the power 0.3
                    // when grounded; the airborne branch uses power 0.7. At distance 10 that is
                    // about 1.6 units grounded versus about 4.0 airborne, and in both the pivot
                    // height follows the enemy plus modelHeight.
                    dis1 = dis1 * Mathf.Pow(enemyDis1, -0.7f) * 0.8f;
                    var axisPos1 = axisPos + dis1;
                    m_sceneCamera.targetAxis.position = new Vector3(axisPos1.x, enemyPos1.y + m_sceneCamera.modelHeight, axisPos1.z);
                }
                else
                {
                    dis1 = dis1 * Mathf.Pow(enemyDis1, -0.3f) * 0.8f;
                    var axisPos1 = axisPos + dis1;
                    m_sceneCamera.targetAxis.position = new Vector3(axisPos1.x,enemyPos1.y + m_sceneCamera.modelHeight,  axisPos1.z);
                }
            }
        }
    }

    List<Vector3> tmpListTargets = new List<Vector3>();
    // 计算相机离多个目标合适的Z坐标
    private float CalCameraZOfMultiEnemy(List<Vector3> targets)
    {
        // kVertical and kHorizontal are the tangents of the vertical and horizontal half field of
        // view, that is, view half-size per unit of depth. The result is the most negative z any
        // target needs and never exceeds 0; the camera target actor is always checked as well.
        float vFov = m_sceneCamera.camera.fieldOfView * 0.5f * Mathf.Deg2Rad;      // 垂直fov
        float kVertical = Mathf.Tan(vFov);
        float kHorizontal = kVertical * m_sceneCamera.camera.aspect;
        float minZ = 0;
        
        // 每个目标 相机Z + target.z - targetPos.x/y kHorizontal kVertical <= 0
        for (int i = 0; i < targets.Count; i++)
        {
            float z = GetMinZPosition(m_sceneCamera.targetAxis, targets[i], kHorizontal, kVertical);
            minZ = Mathf.Min(minZ, z);
        }

        // 相机这组target中的z值
        float z1 = GetMinZPosition(m_sceneCamera.targetAxis, SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position, kHorizontal, kVertical);
        minZ = Mathf.Min(minZ, z1);
        
        return minZ;
    }

    // 计算目标位置离相机可见范围z最小(负值小于0的部分)
    private float GetMinZPosition(Transform axis, Vector3 pos, float kHorizontal, float kVertical)
    {
        // Works in the axis's local space; the angle is taken between the local x-y components and
        // +y, and only points beyond battleMultiRangeMinY in local z and inside
        // battleMultiRangeAngle constrain the camera.
        Vector3 localPos = m_sceneCamera.targetAxis.InverseTransformPoint(pos);
        float angle = Vector2.Angle(localPos, Vector2.up);
        float minZ = 0;
        // 相对坐标后的目标, 如果z大于下限则在相机坐标系前方, 才需要调整，x表示左右位移
        if (localPos.z > m_sceneCamera.battleMultiRangeMinY && angle < m_sceneCamera.battleMultiRangeAngle)
        {
            // Each of the four tests gives the largest camera z at which the point, padded
            // sideways by modelBound, below by modelHeight and above by m_modelDownBound, still
            // lies inside that side of the view; keeping the smallest satisfies all four. Example:
            // kHorizontal 1, modelBound 1, local x 2 and z 1 give 1 - 3 = -2 for the right side.
            if(minZ > localPos.z - (localPos.x - m_sceneCamera.modelBound) / -kHorizontal)
                minZ = localPos.z - (localPos.x - m_sceneCamera.modelBound) / -kHorizontal;
            if (minZ > localPos.z - (localPos.x + m_sceneCamera.modelBound) / kHorizontal)
                minZ = localPos.z - (localPos.x + m_sceneCamera.modelBound) / kHorizontal;

            if (minZ > localPos.z - (localPos.y - m_sceneCamera.modelHeight) / -kVertical)
                minZ = localPos.z - (localPos.y - m_sceneCamera.modelHeight) / -kVertical;
            if (minZ > localPos.z - (localPos.y + m_modelDownBound) / kVertical)
                minZ = localPos.z - (localPos.y + m_modelDownBound) / kVertical;
        }
        return minZ;
    }

    private float GetAngle(Vector2 dir)
    {
        // Unsigned angle from +y, negated for negative x, giving -180 to 180: (1,1) gives 45 and
        // (-1,1) gives -45.
        float angle = Vector2.Angle(Vector2.up,dir);
        if (dir.x < 0)
        {
            angle = -angle;
        }
        return angle;
    }
	public override void Leave() // 退出
	{
        IsTurnAngle = false;
        m_modelDownBound = 0;
	}
}
