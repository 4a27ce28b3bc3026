/*
 * A short-lived popup message that slides vertically and then fades out. Init sets its text,
 * SetTweenPositionY sets the vertical start and end points, and SetDelayAndDuration times the move
 * so the fade begins when the move ends. SetBg2 switches to the second background. EndPop destroys
 * the object one frame later.
 */
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    public class PopMsgBox : MonoBehaviour
    {
        public GameObject m_bg_1;
        public GameObject m_bg_2;
        public UILabel m_Content;
        public TweenAlpha m_tweenAlpha;
        public TweenPosition m_tweenPos;

        public void Init(string content)
        {
            m_Content.text = content;
        }

        public void SetDelayAndDuration(int delay, int dura)
        {
            m_tweenPos.delay = delay;
            m_tweenPos.duration = dura;
            // The fade waits for the delay plus the move time, so it starts when the move ends.
            // For example, delay 1 and dura 2 move from 1 s to 3 s and fade from 3 s to 5 s.
            m_tweenAlpha.delay = delay + dura;
            m_tweenAlpha.duration = dura;
        }

        public void SetTweenPositionY(int from, int to)
        {
            // The box is placed at the start Y right away, so it already sits there while the
            // tween's delay runs.
            m_tweenPos.transform.localPosition = new Vector3(m_tweenPos.transform.localPosition.x, from, m_tweenPos.transform.localPosition.z);
            m_tweenPos.from = new Vector3(m_tweenPos.from.x, from, m_tweenPos.from.z);
            // The end point reuses the start's x and z, so the movement is vertical only.
            m_tweenPos.to = new Vector3(m_tweenPos.from.x, to, m_tweenPos.from.z);
        }

        public void SetBg2()
        {
            m_bg_1.SetActive(false);
            m_bg_2.SetActive(true);
        }

        public void EndPop()
        {
            // The coroutine is started by its name as a string, so renaming ClosePop breaks this
            // call without a compile error.
            StartCoroutine("ClosePop");
        }

        private IEnumerator ClosePop()
        {
            // Waits one frame before DestroyImmediate.
            yield return 0;
            DestroyImmediate(gameObject);
        }

    }
}
