/*
 * Locks the camera to a fixed battle view: while a target actor exists, each frame reapplies
 * battleAxisRotaion and the normal distance, follows the actor at modelHeight, and uses battle
 * rotation speed.
 */
using UnityEngine;
using Battle;
using Fsm;

public class CamerBattleFixedState : CamerBaseState
{
    private SceneCamera m_sceneCamera;

    public CamerBattleFixedState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }
    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        // The rotation is applied on entry too, so it takes effect before the first Update.
        m_sceneCamera.targetAxis.localEulerAngles = m_sceneCamera.battleAxisRotaion;
    }
    public override void Update()
    {

        UpdatePVEFixed();
    }
    private void UpdatePVEFixed()
    {
        if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            // The rotation is reapplied every frame, so touch input or other code cannot keep the
            // camera turned away.
            m_sceneCamera.targetAxis.localEulerAngles = m_sceneCamera.battleAxisRotaion;
            m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
            Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
            pos.y += m_sceneCamera.modelHeight;
            m_sceneCamera.targetAxis.position = pos;
            m_sceneCamera.syncAxisRotationSpeed = m_sceneCamera.battleRotaionSpeed;
        }
    }

    public override void Leave()
    {

    }
}
