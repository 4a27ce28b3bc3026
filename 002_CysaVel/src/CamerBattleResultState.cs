/*
 * Frames the end-of-battle view: Enter leaves the angle and distance to the battle view's
 * BattleResultCamera, and Update only keeps the axis on the target actor at modelHeight with
 * normal rotation speed.
 */
using UnityEngine;
using Battle;
using Fsm;

public class CamerBattleResultState : CamerBaseState
{
    private SceneCamera m_sceneCamera;

    public CamerBattleResultState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }
    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        SceneManager.Instance.m_battleView.viewBattleTypeInterface.BattleResultCamera();
    }
    public override void Update()
    {
        UpdateCameraPos();
    }
    private void UpdateCameraPos()
    {
        if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
            pos.y += m_sceneCamera.modelHeight;
            m_sceneCamera.targetAxis.position = pos;
            // Position is the only thing updated here, so the framing set on Enter stays in place.
            m_sceneCamera.syncAxisRotationSpeed = m_sceneCamera.normalRotaionSpeed;
        }
    }
    public override void Leave()
    {

    }
}
