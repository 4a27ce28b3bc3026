/*
 * Drives the scene camera rig through two transform pairs: targetAxis and targetCamera hold where
 * the camera should be, and curAxis and curCamera hold what is shown. Awake creates the camera
 * state machine (CamerBase) and the touch controller (CameraTouchBase), passing this object to
 * both. Each LateUpdate runs the state machine when no animation is playing, then moves the cur
 * pair toward the target pair, either smoothed or at once. The Battle* methods set the targets
 * from battle config or from arguments. The touch states and TouchCameraHander share the touch
 * angles, distance and old finger positions through the properties.
 */
using UnityEngine;
using Battle;
using CysaVel;

public class SceneCamera : MonoBehaviour {

    #region 变量声明
	/// <summary>
	/// Selects what PlayAnim re-parents the axes under. Any value other than None makes LateUpdate
	/// call ResetAnchor.
	/// </summary>
	public enum AnimAnchorType
	{
		None,
		Axis,
		Player,
	}

    /// <summary>
    /// yMinLimit and yMaxLimit bound the pitch (touchAnglesX); zMinLimit and zMaxLimit bound
    /// touchDistanceZ.
    /// </summary>
    public float yMinLimit = -10f;
    public float yMaxLimit = 10f;
    public float zMaxLimit = -3f;
    public float zMinLimit = -10f;
   
    /// <summary>
    /// These are working values that InitTouchOrigInfo reseeds from curAxis and
    /// normalCameraPositionZ before each touch step.
    /// </summary>
    private float m_touchDistanceZ;
    private float m_touchAnglesX;
    private float m_touchAnglesY;
    /// <summary>
    /// These are the finger positions from the last pinch step that moved, which isEnlarge compares
    /// against.
    /// </summary>
    private Vector2 m_oldPosition1;
    private Vector2 m_oldPosition2;

    
    /// <summary>
    /// xSpeed and ySpeed scale the drag axes (times 0.02), while zSpeed is a fixed zoom step
    /// applied per frame.
    /// </summary>
    public float xSpeed;
    public float ySpeed;
    public float zSpeed;
    public bool m_isClickUI;

    /// <summary>
    /// LateUpdate moves the cur pair toward the target pair, so code that sets a camera pose writes
    /// the target pair.
    /// </summary>
    public Transform curAxis;
    public Transform curCamera;
    public Transform targetAxis;
    public Transform targetCamera;

    public Animation animation;
    public Camera camera;
	public Camera skyCamera;
    public Camera m_battleCamera;
    public Camera m_waitCamera;

    public EZCameraShake.CameraShaker cameraShaker;

    public float modelBound; 					// 模型包围盒系数

    public float normalRotaionSpeed;				// 普通旋转速度
    public float battleRotaionSpeed;				// 战斗场景下旋转速度


    public Vector3 normalAxisRotaion;               // 起始旋转角度
    public float normalCameraPositionZ;             // 起始Z坐标

    public Vector3 m_battleAxisRotaion;             // 当前战斗旋转角度角度

    public float seeAngle;						// 战斗场景下，当摄像机有改变时的容错
    public float needSideSeeAngle;					// 检测多人副本侧面检测角度

    public float battleAxisRotaionX;				// 战斗时，默认朝向
    public float battleCameraMinPositionZ;			// 战斗时，最近距离
    public float battleMultiCameraMaxZ;				// 战斗时，随多人变化最远距离
    public float battleMultiRangeAngle;				// 作用范围角度，小于此角度，才做多人预先变焦操作 
    public float battleMultiRangeMinY;				// 最小Crect高度。小于此高度，才做多人预先变焦操作 

    public float floatDeltaRotationX;				// 由CurState改变TargetState的平滑间隔。
    public float floatCameraMinPositionZ;			// 最近变化带摄像机Z

    public float floatAxisOffsetRotation;			// 保留本角度，用来做浮空视角下的摄像机各方向，当CurState改变TargetState时进行叠加

    public AnimAnchorType anchorType;

    AIBigFloat2State m_aiBigFloatState;
    public bool testAnimating = false;
    public bool testPlayAnim = false;

    private float deltaTimeSpeed = 0.03f;
    /// <summary>
    /// These are smoothing rates. Each frame closes min(1, deltaTime * rate) of the remaining gap.
    /// </summary>
    private float m_syncAxisRotationSpeed = 0.4f;
    private float m_syncAxisPositionSpeed = 4f;
    private float m_syncAxisZSpeed = 1f;

    /// <summary>
    /// When true, LateUpdate smooths the cur pair toward the targets; when false, it copies the
    /// targets each frame.
    /// </summary>
    public bool usingBufferTarget = true;

    private CamerBase m_CamerBase;
    private CameraTouchBase m_CamerTouchBase;
    #endregion

    #region 变量赋值
    public float touchDistanceZ
    {
        get { return m_touchDistanceZ; }
        set { m_touchDistanceZ = value; }
    }

    public float touchAnglesX
    {
        get { return m_touchAnglesX; }
        set { m_touchAnglesX = value; }
    }

    public float touchAnglesY
    {
        get { return m_touchAnglesY; }
        set { m_touchAnglesY = value; }
    }

    public Vector2 oldPosition1
    {
        get { return m_oldPosition1; }
        set { m_oldPosition1 = value; }
    }

    public Vector2 oldPosition2
    {
        get { return m_oldPosition2; }
        set { m_oldPosition2 = value; }
    }

	/// <summary>
	/// Example: a model height of 1.8 gives 1.8 * 0.56666666 ≈ 1.02. While riding, the value is
	/// half of rideheight plus the configured RideHeight. With no target actor it returns 0.
	/// </summary>
	public float modelHeight
    {
        get
        {
            var actor = SceneManager.Instance.m_battleView.cameraTargetActor;
            if (actor != null)
            {
                if (actor.actorRide.IsRiding())
                {
                    var rideHeight = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.RideHeight);
                    return (float)actor.instHeroData.rideheight * 0.5f + rideHeight;
                }
                return actor.instHeroData.modelData.height * 0.56666666f;
            }
            return 0;
        }
    }

    public Vector3 battleAxisRotaion
    {
        set { m_battleAxisRotaion = value; }
        get { return m_battleAxisRotaion; }
    }

    public float syncAxisRotationSpeed
    {
        set { m_syncAxisRotationSpeed = value; }
        get { return m_syncAxisRotationSpeed; }
    }

    public float syncAxisPositionSpeed
    {
        set { m_syncAxisPositionSpeed = value; }
        get { return m_syncAxisPositionSpeed; }
    }

    public float syncAxisZSpeed
    {
        set { m_syncAxisZSpeed = value; }
        get { return m_syncAxisZSpeed; }
    }

    public AIBigFloat2State aiBigFloatState
    {
        set { m_aiBigFloatState = value; }
        get { return m_aiBigFloatState; }
    }
    public CamerBase camerBase
    {
        set { m_CamerBase = value; }
        get { return m_CamerBase; }
    }
    public CameraTouchBase camerTouchBase
    {
        set { m_CamerTouchBase = value; }
        get { return m_CamerTouchBase; }
    }
    public ViewManager viewManger
    {
        get
        {
            return SceneManager.Instance.m_battleView;
        }
    }
    #endregion

    #region 游戏周期函数

    /// <summary>
    /// Both helpers are built in Awake, so they exist before the first LateUpdate uses camerBase.
    /// </summary>
    private void Awake()
    {
        camerBase = new CamerBase();
        camerBase.Init(this);
        camerTouchBase = new CameraTouchBase();
        camerTouchBase.Init(this);
    }

    void LateUpdate()
    {
        if (SceneCameraMgr.Instance.IsCameraWorking == false)
        {
            return;
        }

        // ResetAnchor does not set anchorType back to None, so once an anchor has been set it runs
        // on every frame without animation.
        if (!testAnimating && !animation.isPlaying)
        {
            if (anchorType != AnimAnchorType.None)
            {
                // 如果是动画结束返回动画锚点
                ResetAnchor();
            }
            camerBase.UpdateState();
        }

        if (usingBufferTarget)
        {
            UpdateMoveToTarget();
        }
        else
        {
            UpdateMoveToTargetImmediately();
        }

        // This is a one-shot flag: it replays the current clip anchored on the axis and then
        // clears itself.
        if (testPlayAnim)
        {
            PlayAnim(animation.clip.name, AnimAnchorType.Axis);
            testPlayAnim = false;
        }

        UpdateChangePVEState();

    }

    // 做平滑移动
    void UpdateMoveToTarget()
    {
        // Example: with deltaTime 0.02 and position speed 4, each frame covers 8% of the gap; a
        // 0.3 s frame gives 1.2, which is capped to 1 and snaps.
        deltaTimeSpeed = Time.deltaTime;

        var cp = targetAxis.localPosition - curAxis.localPosition;
        var cd = deltaTimeSpeed * syncAxisPositionSpeed;
        cp *= (cd > 1f) ? 1f : cd;
        curAxis.localPosition += cp;

        var angle1 = ViewTools.GetNearAngle(targetAxis.localEulerAngles - curAxis.localEulerAngles);
        // The default rotation rate of 0.4 covers only 0.8% of the angle gap per frame at
        // deltaTime 0.02.
        var cd2 = deltaTimeSpeed * syncAxisRotationSpeed;
        angle1 *= (cd2 > 1f) ? 1f : cd2;
        curAxis.localEulerAngles += angle1;

        var cp2 = targetCamera.localPosition - curCamera.localPosition;
        var cd3 = deltaTimeSpeed * syncAxisZSpeed;
        cp2 *= (cd3 > 1f) ? 1f : cd3;
        curCamera.localPosition += cp2;

        var angle2 = ViewTools.GetNearAngle(targetCamera.localEulerAngles - curCamera.localEulerAngles);
        // The camera's own rotation uses a fixed rate of 4 rather than one of the sync properties.
        var cd4 = deltaTimeSpeed * 4f;
        angle2 *= (cd4 > 1f) ? 1f : cd4;
        curCamera.localEulerAngles += angle2;
    }

    // 立马赋值
    void UpdateMoveToTargetImmediately()
    {
        curAxis.localPosition = targetAxis.localPosition;
        curAxis.localEulerAngles = targetAxis.localEulerAngles;
        curCamera.localPosition = targetCamera.localPosition;
        curCamera.localEulerAngles = targetCamera.localEulerAngles;
    }

    /// <summary>
    /// In a PVE scene with the Fuben battle type, F toggles between BattlePVE and BattlePVEFixed;
    /// in any other state, F does nothing.
    /// </summary>
    void UpdateChangePVEState()
    {
        if (SceneManager.Instance.sceneType != SceneType.PVE)
        {
            return;
        }

        var battleType = SceneManager.Instance.battleType;
        if (battleType == DictBattleTypeEnum.Fuben)
        {
            //change camera lock state 
            if (Input.GetKeyDown(KeyCode.F))
            {
                if (camerBase.GetCurrentStateType() == CameraState.BattlePVE)
                {
                    camerBase.SwitchState(CameraState.BattlePVEFixed);
                }
                else if (camerBase.GetCurrentStateType() == CameraState.BattlePVEFixed)
                {
                    camerBase.SwitchState(CameraState.BattlePVE);
                }
            }
        }
    }
    #endregion

    #region 接口

    /// <summary>
    /// 进入战斗旋转值
    /// </summary>
    public void BattleStartRotaion(bool isLerp = false)
    {
        // Without config, only targetAxis gets normalAxisRotaion and battleAxisRotaion keeps its
        // old value. With isLerp true, LateUpdate does the smoothing when usingBufferTarget is
        // set.
        var data = SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetInitialSceneCameraDataByBattleType();
        // 当无配置时赋初始值
        if (data == null)
        {
            targetAxis.localEulerAngles = normalAxisRotaion;
        }
        else
        {
            Vector3 rotaion = new Vector3((float)data.rotaionX, (float)data.rotaionY, (float)data.rotaionZ);
            targetAxis.localEulerAngles = rotaion;
            battleAxisRotaion = rotaion;
        }

        if (!isLerp)
            UpdateMoveToTargetImmediately();
    }
    /// <summary>
    /// 进入战斗位置距离
    /// </summary>
    public void BattleStartPosition(bool isLerp = false)
    {
        // Does nothing when there is no camera target actor.
        if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            Vector3 focusP = SceneManager.Instance.m_battleView.cameraTargetActor.transform.position;

            var data = SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetInitialSceneCameraDataByBattleType();

            if (data == null)
            {
                targetCamera.localPosition = new Vector3(0, 0, normalCameraPositionZ);
                focusP.y += modelHeight;
                targetAxis.position = focusP;
            }
            else
            {
                // Config distance also becomes normalCameraPositionZ, which the touch zoom later
                // starts from.
                targetCamera.localPosition = new Vector3(0, 0, (float)data.distanceZ);
                focusP.y += modelHeight;
                targetAxis.position = focusP;
                normalCameraPositionZ = (float)data.distanceZ;
            }
            if (!isLerp)
                UpdateMoveToTargetImmediately();
        }
    }
    /// <summary>
    /// Works like BattleStartPosition but takes the focus point as an argument with no actor check.
    /// modelHeight still adds 0 when there is no target actor.
    /// </summary>
    public void BattleStartPositionByPos(Vector3 pos, bool isLerp = false)
    {
        Vector3 focusP = pos;

        var data = SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetInitialSceneCameraDataByBattleType();

        if (data == null)
        {
            targetCamera.localPosition = new Vector3(0, 0, normalCameraPositionZ);
            focusP.y += modelHeight;
            targetAxis.position = focusP;
        }
        else
        {
            targetCamera.localPosition = new Vector3(0, 0, (float)data.distanceZ);
            focusP.y += modelHeight;
            targetAxis.position = focusP;
            normalCameraPositionZ = (float)data.distanceZ;
        }
        if (!isLerp)
            UpdateMoveToTargetImmediately();
    }

    /// <summary>
    /// Sets every target value directly, and raises the focus point by modelHeight. targetPos is a
    /// struct copy, so the caller's vector is not changed.
    /// </summary>
    public void BattleTargetPos(Vector3 targetPos, Vector3 eulerAngles, float disZ, bool isLerp = false)
    {
        targetAxis.localEulerAngles = eulerAngles;
        targetCamera.localPosition = new Vector3(0, 0, disZ);
        battleAxisRotaion = eulerAngles;
        targetPos.y += modelHeight;
        targetAxis.position = targetPos;
        normalCameraPositionZ = disZ;
        if (!isLerp)
            UpdateMoveToTargetImmediately();
    }

    #endregion

    #region 操作

    /// <summary>
    /// 设置锚点
    /// </summary>
    void SetAnimAnchorAxis()
    {
        // Detaching with world pose kept, moving the root onto the axis with yaw only, and then
        // re-attaching leaves the axes where they were. The root animation then moves them
        // relative to that point.
        curAxis.SetParent(null, true);
        targetAxis.SetParent(null, true);

        transform.position = targetAxis.position;
        transform.localEulerAngles = new Vector3(0, targetAxis.localEulerAngles.y, 0);

        curAxis.SetParent(transform);
        targetAxis.SetParent(transform);

        anchorType = AnimAnchorType.Axis;
    }

    void SetAnimAnchorPlayer()
    {
        curAxis.SetParent(null, true);
        targetAxis.SetParent(null, true);

        // Anchors on the target actor's position and yaw, and so needs a target actor to be set.
        transform.position = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
        transform.localEulerAngles = new Vector3(0, SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.localEulerAngles.y, 0);

        curAxis.SetParent(transform);
        targetAxis.SetParent(transform);

        anchorType = AnimAnchorType.Player;
    }

    /// <summary>
    /// Zeroes only the root's rotation and leaves its position unchanged. The axes are detached
    /// first so they keep their world pose.
    /// </summary>
    void ResetAnchor()
    {
        curAxis.SetParent(null, true);
        targetAxis.SetParent(null, true);

        transform.localEulerAngles = Vector3.zero;

        curAxis.SetParent(transform);
        targetAxis.SetParent(transform);
    }

    /// <summary>
    /// Compares raw Euler vectors within 5, so 359 degrees against 1 degree counts as not finished.
    /// </summary>
    public bool IsMoveFrontEnd()
    {
        bool isEnd = false;
        if (Vector3.Distance(targetAxis.localEulerAngles, curAxis.localEulerAngles) < 5f)
        {
            isEnd = true;
        }
        return isEnd;
    }

    /// <summary>
    /// Returns true when the camera's local position is within 2 units of its target.
    /// </summary>
    public bool IsBowseInEnd()
    {
        bool isEnd = false;
        if (Vector3.Distance(targetCamera.localPosition, curCamera.localPosition) < 2f)
        {
            isEnd = true;
        }
        return isEnd;
    }
    #endregion

    #region 公用方法
    public float GetRotationY()
    {
        return curAxis.localEulerAngles.y;
    }

    public void MotionBlur(bool enable, float amount)
    {
    }

    /// <summary>
    /// Sets the rotation rate to normalRotaionSpeed and cross-fades over 0.3 s. An anchor of None
    /// leaves the parenting unchanged.
    /// </summary>
    public void PlayAnim(string animName, AnimAnchorType anchor)
    {
		syncAxisRotationSpeed = normalRotaionSpeed;
        animation.CrossFade(animName, 0.3f);
        switch(anchor)
        {
            case AnimAnchorType.Axis:
                SetAnimAnchorAxis();
                break;
            case AnimAnchorType.Player:
                SetAnimAnchorPlayer();
                break;
        }
    }

	public void PlayEnter()
	{
		PlayAnim("CameraEnterBattle", AnimAnchorType.Axis );
	}

    // 在AIBigFloat2模拟器中，检测是否在有效时间内可以进行摄像机调整
    public void SetBigFloatState(AIBigFloat2State state)
    {
        aiBigFloatState = state;
    }

    #endregion

    # region 移动端摄像机
    /// <summary>
    /// The Camera component is only enabled when activating; deactivating only hides the
    /// GameObject.
    /// </summary>
    public void SetSceneBattleCameraActive(bool active)
    {
        m_battleCamera.gameObject.SetActive(active);
        if (active)
        {
            m_battleCamera.enabled = active;
        }
    }
    public void InitTouchOrigInfo(float touchAnglesX,float touchAnglesY,float touchDistanceZ)
    {
        m_touchAnglesX = touchAnglesX;
        m_touchAnglesY = touchAnglesY;
        m_touchDistanceZ = touchDistanceZ;
    }
    /// <summary>
    /// Combines the rotation and pinch states: one finger rotates and two or more zoom. Unlike
    /// those states, it has no UI or joystick check.
    /// </summary>
    public void TouchCameraHander()
    {
        InitTouchOrigInfo(curAxis.localEulerAngles.x, curAxis.localEulerAngles.y, normalCameraPositionZ);
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)  //移动 
            {
                m_touchAnglesY += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                m_touchAnglesX -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

                var tY = ViewTools.GetCorrectClampAngle(m_touchAnglesY);

                m_touchAnglesX = ClampAngle(m_touchAnglesX, yMinLimit, yMaxLimit);

                var qua = Quaternion.Euler(m_touchAnglesX, tY, 0);
                targetAxis.localRotation = qua;

            }

        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector3 endPos1 = Input.GetTouch(0).position, endPos2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, endPos1, endPos2))
                {

                    if (m_touchDistanceZ < zMaxLimit)
                    {
                        m_touchDistanceZ += zSpeed;
                    }
                }
                else
                {

                    if (m_touchDistanceZ > zMinLimit)
                    {
                        m_touchDistanceZ -= zSpeed;
                    }
                }
                normalCameraPositionZ = m_touchDistanceZ;

                oldPosition1 = endPos1;
                oldPosition2 = endPos2;
            }
        }

        if (ViewTools.IsTouch())
        {
            curCamera.localPosition = new Vector3(0, 0, normalCameraPositionZ);
            curAxis.localEulerAngles = targetAxis.localEulerAngles;
        }

    }
    /// <summary>
    /// Example: fingers 100 px apart last time and 120 px now return true, which steps the zoom
    /// toward zMaxLimit. Equal spreads return false.
    /// </summary>
    public bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            return true;
        }
        else
        {
            return false;
        }

    }


    /// <summary>
    /// Normalizes the angle with GetCorrectClampAngle before clamping, so the raw value from the
    /// Euler angles can be compared with signed limits.
    /// </summary>
    public float ClampAngle(float angle, float min, float max)
    {
        var tY = ViewTools.GetCorrectClampAngle(angle);
        return Mathf.Clamp(tY, min, max);
    }

    #endregion

}
