/*
 * Fades a full-screen overlay using the TweenAlpha found under the page when it opens. FadeIn runs
 * from opaque to clear and then closes the page; FadeOut runs from clear to opaque and leaves the
 * page open. Both do nothing until DoOpen has found the tween.
 */
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    public class UIBlackScreen : UIPage
    {
        private TweenAlpha tween;
        /// <summary>
        /// Duration passed to TweenAlpha.Begin, so larger values fade more slowly.
        /// </summary>
        public float playSpeed = 1.0f;
        public void FadeIn()
        {
            if (null == tween)
            {
                return;
            }
            tween.value = 1.0f;

            // true removes the handler after it fires once, so a later fade-out does not close the page.
            EventDelegate.Add(tween.onFinished, OnTweenFin, true);

            TweenAlpha.Begin(tween.gameObject, playSpeed, 0.0f);
        }
        public void FadeOut()
        {
            if(null == tween)
            {
                return;
            }
            tween.value = 0.0f;
            TweenAlpha.Begin(tween.gameObject, playSpeed, 1.0f);
        }

        void OnTweenFin()
        {
            StartCoroutine(ToClose());
        }
        /// <summary>
        /// Close runs one frame after the tween finishes, not inside the finish callback.
        /// </summary>
        IEnumerator ToClose()
        {
            yield return 0;
            Close();
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            tween = GetComponentInChildren<TweenAlpha>();
        }
    }
}
