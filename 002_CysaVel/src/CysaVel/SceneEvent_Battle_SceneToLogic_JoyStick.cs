/*
 * Scene event tagged Battle_SceneToLogic_JoyStick that carries a stick state, Move or End, and a
 * Vector2 direction; state defaults to Move, the enum's first value.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 操作摇杆
    /// </summary>
    public class SceneEvent_Battle_SceneToLogic_JoyStick : SceneEvent
    {
        public enum State
        {
            Move,
            End,
        }

        public State state;
        public Vector2 direction;

        public SceneEvent_Battle_SceneToLogic_JoyStick()
            : base(Type.Battle_SceneToLogic_JoyStick)
        {

        }
    }
}
