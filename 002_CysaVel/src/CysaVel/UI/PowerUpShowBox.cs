/*
 * Counts a power value up from an old number to a new one over about one second, then shows the
 * increase and a particle effect, fades out and destroys itself. Init starts a count, and
 * ResetShow retargets a count that is already running. Update adds a fixed step each frame until
 * the target is reached. m_IsEndShow turns true 0.1 s after closing starts, and outside code can
 * poll it.
 */
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    public class PowerUpShowBox : MonoBehaviour
    {
        public UISprite m_UpSP;
        public UILabel m_PreCount;
        public UILabel m_AddCount;
        public GameObject m_AddAni;
        public GameObject m_Effect;

        public bool m_IsEndShow;

        private bool m_BeAni;
        private float m_Speed;
        private float m_Pre;
        private float m_Cur;
        /// <summary>
        /// Holds the starting value of the first Init, so the added label stays cumulative across
        /// calls to ResetShow.
        /// </summary>
        private float m_InitPre;

        private const float m_AniTime = 1f;

        public void Init(int pre, int cur)
        {
            var spValue = cur - pre;
            m_InitPre = pre;
            // The step is per frame and uses the frame time at the moment of Init. With pre 100,
            // cur 160 and a 1/60 s frame, the step is 60 × (1/60) = 1 per frame, about 60 frames
            // in all.
            m_Speed = (float)spValue / m_AniTime * Time.deltaTime;
            m_Pre = pre;
            m_Cur = cur;
            m_IsEndShow = false;
            m_BeAni = true;
            m_AddCount.text = spValue.ToString();
            m_AddAni.gameObject.gameObject.SetActive(false);
        }

        public void ResetShow(int cur)
        {
            // Restarts from the value shown now, cut to an int, toward the new target.
            var spValue = cur - (int)m_Pre;
            m_Speed = (float)spValue / m_AniTime * Time.deltaTime;
            m_Cur = cur;
            m_IsEndShow = false;
            m_BeAni = true;
            // The label shows the total gain since the first Init. For example, with an initial
            // 100, a shown 130 and a new cur of 200, the speed comes from 70 and the label shows
            // 100.
            m_AddCount.text = (cur - m_InitPre).ToString();
            m_AddAni.gameObject.gameObject.SetActive(false);
        }

        void Update()
        {
            if (m_BeAni)
            {
                // If the start is already at or above the target, as with no gain or a drop, the
                // show ends on the first frame.
                if (m_Pre < m_Cur)
                {
                    m_Pre = m_Pre + m_Speed;
                    if (m_Pre >= m_Cur)
                    {
                        // Clamps an overshoot from the fixed step, so the label ends exactly on
                        // the target.
                        m_Pre = m_Cur;
                    }
                    m_PreCount.text = ((int)m_Pre).ToString();
                }
                else
                {
                    m_BeAni = false;
                    //显示下方变大
                    //播放特效
                    ShowFightEnd();
                    Close();
                }
            }
        }

        private void ShowFightEnd()
        {
            m_AddAni.gameObject.gameObject.SetActive(true);
            var efObj = UITools.CreatEffect("mf_zhandouli_tisheng");
            UITools.AddChildSafe(efObj, m_Effect.gameObject);
        }

        private void Close()
        {
            var ann = gameObject.AddComponent<TweenAlpha>();
            ann.from = 1;
            ann.to = 0;
            // The fade runs from 0.8 s to 1.0 s after Close.
            ann.delay = 0.8f;
            ann.duration = 0.2f;
            ann.method = UITweener.Method.EaseOut;
            ann.PlayForward();
            StartCoroutine("DoCloseAni");
        }

        private IEnumerator DoCloseAni()
        {
            // The end flag is set at 0.1 s, and the object is destroyed at 0.9 s after Close.
            yield return new WaitForSeconds(0.1f);
            m_IsEndShow = true;
            yield return new WaitForSeconds(0.8f);
            GameObject.DestroyImmediate(this.gameObject);
        }
    }
}
