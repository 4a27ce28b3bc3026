/*
 * Two scene events. The first is a move request tagged Battle_SceneToLogic_RequestMove that
 * carries an actor guid, a Vector3 target position and a float interval. The second is a cancel
 * with no data fields, tagged Battle_SceneToLogic_RequestCancleMove.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 点击屏幕的移动请求
    /// </summary>
    public class SceneEvent_SceneToLogic_RequestMove : SceneEvent
    {

        public long guid;
        public Vector3 targetPos;
        public float interval;

        public SceneEvent_SceneToLogic_RequestMove()
            : base(Type.Battle_SceneToLogic_RequestMove)
        {

        }
    }

    /// <summary>
    /// 中断移动请求
    /// </summary>
    public class SceneEvent_SceneToLogic_RequestCancleMove : SceneEvent
    {

        public SceneEvent_SceneToLogic_RequestCancleMove()
            : base(Type.Battle_SceneToLogic_RequestCancleMove)
        {

        }
    }
}
