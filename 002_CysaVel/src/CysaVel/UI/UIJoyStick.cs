/*
 * Turns drag input on an on-screen joystick into movement events for the battle logic. PointerDown
 * starts a drag, OnDrag accumulates scaled deltas clamped per direction and moves the knob, and
 * each move passes the unit direction to the callback that Init installs, OnCallBack. OnCallBack
 * rotates the direction by the camera's yaw onto the ground plane and sends it in one reused
 * SceneEvent_Battle_SceneToLogic_JoyStick. PointerUp, OnDisable and OnPageOpen end a drag with an
 * End event and recentre the knob.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Battle.Engine;

namespace CysaVel.UI
{
    /// <summary>
    /// UI 界面点击区域，主要与逻辑层相互作用
    /// </summary>
    public class UIJoyStick : MonoBehaviour
    {
        public enum State { Move, End }
        public delegate void JoyStickCallBack(State state, Vector2 deltaPos);
        public UISprite m_img_hand;
        public UISprite m_img_bg;
        /// <summary>
        /// Farthest distance the knob is drawn from its centre.
        /// </summary>
        private int m_joystick_lenght = 60;
        /// <summary>
        /// OnDrag clamps x between -w and y, and y between -z and x.
        /// </summary>
        private Vector4 m_joystick_move_delta = new Vector4(80, 60, 60, 60);// up,right,down,left.

        private Vector2 m_deltaPos;
        private Vector3 m_hand_origin_pos;
        private bool m_isDrag;
        private bool m_isAutoHide;
        /// <summary>
        /// Scale applied to raw drag deltas before accumulating.
        /// </summary>
        private float m_joystick_senstive_rate = 0.5f;
        private bool m_isKey;
        private JoyStickCallBack m_callBack;
        /// <summary>
        /// One message object reused for every send, with its fields overwritten each time.
        /// </summary>
        private SceneEvent_Battle_SceneToLogic_JoyStick m_toLogicMsg = new SceneEvent_Battle_SceneToLogic_JoyStick();

        /// <summary>
        /// Captures the knob's rest position for ResetJoyStickPos. Outside MMO scenes, the touch
        /// collider is enlarged to 250 by 250.
        /// </summary>
        public void Init()
        {
            m_deltaPos = Vector2.zero;
            m_isDrag = false;
            m_isAutoHide = true;
            m_isKey = false;
            m_hand_origin_pos = m_img_hand.transform.localPosition;

            SetJoyStickActive(m_isDrag);
            SetCallBack(OnCallBack);

            if (SceneManager.Instance.sceneType != SceneType.MMO)
            {
                var boxCollider = GetComponent<BoxCollider>();
                boxCollider.size = new Vector3(250, 250, 0);
            }
        }

        public void SetCallBack(JoyStickCallBack callBack)
        {
            m_callBack = callBack;
        }

        public void SetSensitiveRate(float rate)
        {
            m_joystick_senstive_rate = rate;
        }

        public void SetIsAutoHide(bool enable)
        {
            m_isAutoHide = enable;
        }

        // joystick move
        public void OnDrag(Vector2 movePos)
        {
            if (!m_isDrag)
            {
                return;
            }

            m_deltaPos += movePos * m_joystick_senstive_rate;
            m_deltaPos.x = Mathf.Clamp(m_deltaPos.x, -m_joystick_move_delta.w, m_joystick_move_delta.y);
            m_deltaPos.y = Mathf.Clamp(m_deltaPos.y, -m_joystick_move_delta.z, m_joystick_move_delta.x);

            SetJoyStickPos(m_deltaPos);
        }

        public void PointerDown()
        {
            m_isDrag = true;
            UIManager.Instance.IsJoyDrag = true;
            SetJoyStickActive(m_isDrag);
            m_deltaPos = Vector3.zero;
        }

        public void PointerUp()
        {
            m_isDrag = false;
            UIManager.Instance.IsJoyDrag = false;
            SetJoyStickActive(m_isDrag);
            m_deltaPos = Vector3.zero;
            ResetJoyStickPos();

            if (m_callBack != null)
            {
                m_callBack(State.End, Vector2.zero);
            }
        }

        /// <summary>
        /// Alpha is 1 while dragging and 0.6 when idle. Nothing changes when auto-hide is off.
        /// </summary>
        private void SetJoyStickActive(bool active)
        {
            if (m_img_bg == null || !m_isAutoHide)
            {
                return;
            }
            if (active)
            {
                m_img_bg.alpha = 1;
                m_img_hand.alpha = 1;
            }
            else
            {
                m_img_bg.alpha = 0.6f;
                m_img_hand.alpha = 0.6f;
            }
        }

        /// <summary>
        /// The knob moves along the delta, capped at 60, so a clamped delta of (0, 80) draws it at
        /// (0, 60). The callback receives only the unit direction, so drag distance never reaches
        /// the logic.
        /// </summary>
        private void SetJoyStickPos(Vector3 deltaPos)
        {
            if (m_img_hand != null)
            {
                float handPosLen = Mathf.Min(deltaPos.magnitude, m_joystick_lenght);
                Vector2 handPos = Vector2.zero;
                Vector2 dir = deltaPos.normalized;
                handPos = dir * handPosLen;
                m_img_hand.transform.localPosition = handPos;
            }

            if (m_callBack != null)
            {
                m_callBack(State.Move, deltaPos.normalized);
            }
        }

        private void ResetJoyStickPos()
        {
            if (m_img_hand != null)
            {
                m_img_hand.transform.localPosition = m_hand_origin_pos;
            }
        }


        /// <summary>
        /// Joystick y maps to world z, and the result is rotated by the camera's Y rotation. End
        /// sends a zero direction.
        /// </summary>
        private void OnCallBack(State state, Vector2 deltaPos)
        {
            var curState = SceneEvent_Battle_SceneToLogic_JoyStick.State.End;
            Vector3 resultPos = Vector3.zero;
            switch (state)
            {
                case State.Move:
                    curState = SceneEvent_Battle_SceneToLogic_JoyStick.State.Move;
                    resultPos = CommonUtil.Rotation(new Vector3(deltaPos.x, 0, deltaPos.y), SceneCameraMgr.Instance.GetCurCameraRotationY());
                    break;
                case State.End:
                    curState = SceneEvent_Battle_SceneToLogic_JoyStick.State.End;
                    break;
            }
            OnJoyStick(curState, new Vector2(resultPos.x, resultPos.z));
        }

        private void OnJoyStick(SceneEvent_Battle_SceneToLogic_JoyStick.State state, Vector2 dir)
        {
            m_toLogicMsg.direction = dir;
            // Normalized again after the rotation before sending.
            m_toLogicMsg.direction = m_toLogicMsg.direction.normalized;
            m_toLogicMsg.state = state;
            SceneEventManager.SendEvent(m_toLogicMsg);
        }

        private void OnDisable()
        {
            ReleaseMove();
        }

        /// <summary>
        /// An End event is sent only if a drag is in progress.
        /// </summary>
        private void ReleaseMove()
        {
            if (m_isDrag)
            {
                PointerUp();
            }
        }

        public void OnPageOpen()
        {
            if (m_isDrag)
            {
                PointerUp();
            }
        }
    }
}
