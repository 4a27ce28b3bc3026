/*
 * Plays the camera moves for an ultra skill. Enter saves the Z sync speed, resets to the battle
 * start rotation and position, and reads the camera rows for the current ultra skill id. Each row
 * sets a Z speed and camera distance either at once or after its delay through a timer. Update
 * keeps the axis on the target actor, and Leave cancels pending timers and restores the saved
 * speed.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;
using Fsm;
using CysaVel;

public class CamerMMOUltraSkillState : CamerBaseState
{
    private SceneCamera m_sceneCamera;
    /// <summary>
    /// Z sync speed saved on Enter so Leave can put it back.
    /// </summary>
    private float m_origSpeed = 1f;
    /// <summary>
    /// Ids of the delayed timers from Enter, kept so Leave can cancel any that have not fired.
    /// </summary>
    private List<int> m_timers = new List<int>();

    public CamerMMOUltraSkillState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }

    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        m_timers.Clear();

        m_origSpeed = m_sceneCamera.syncAxisZSpeed;

        m_sceneCamera.BattleStartRotaion(false);
        m_sceneCamera.BattleStartPosition(false);

        int skilllId = SceneManager.Instance.m_battleView.m_BattleEffectManager.UltraSkillId;
        var lt = DictDataManager.Instance.dictUltraSkillCamera.GetModelBySkillId(skilllId);
        foreach(var v in lt)
        {
            // A positive offset is replaced by 0, so the camera never goes past the axis, and a
            // speed of 0 becomes 1. For example, zOffset1 -8, speed 0 and time1 1.5 give distance
            // -8 at speed 1 after 1500 ms.
            float offsetZ = v.zOffset1 > 0f ? 0f : (float)v.zOffset1;
            float speed = v.speed != 0 ? (float)v.speed : 1f;

            // Rows apply in list order, so a later immediate row overwrites an earlier one;
            // delayed rows overwrite whatever is active when they fire.
            if (v.time1 == 0)
            {
                m_sceneCamera.syncAxisZSpeed = speed;
                m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, offsetZ);
            }
            else
            {
                // offsetZ and speed are declared inside the loop, so each closure captures that
                // row's own values.
                int timerId = TimerFactory.GetInstance().CreateAndStart((int)(v.time1 * 1000), (string a) =>
                {
                    m_sceneCamera.syncAxisZSpeed = speed;
                    m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, offsetZ);
                }, false, false, true);
                m_timers.Add(timerId);
            }
        }
    }

    public override void Update()
    {
        base.Update();

        if (SceneManager.Instance.m_battleView.cameraTargetActor != null && SceneManager.Instance.m_battleView.cameraTargetActor.gameObject!=null)
        {
            Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
            pos.y += m_sceneCamera.modelHeight;
            m_sceneCamera.targetAxis.position = pos;
        }
    }

    public override void Leave()
    {
        // Cancelling the pending timers here keeps them from moving the camera after another state
        // is active.
        foreach(var v in m_timers)
        {
            TimerFactory.GetInstance().Remove(v);
        }
        m_timers.Clear();

        m_sceneCamera.syncAxisZSpeed = m_origSpeed;
    }
}
