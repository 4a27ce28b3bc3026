/*
 * Turns guide callbacks into one-shot handlers. Each event method copies its delegate, clears the
 * field and then invokes the copy, so a callback fires once and can register a new one from inside
 * without it being wiped. OnPress reacts only to press-down.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CysaVel
{
    public class GuideButtonHelper : MonoBehaviour
    {
        public delegate void OnGuideEvent();
        public OnGuideEvent onClickEvent;
        public OnGuideEvent onDragEvent;
        public OnGuideEvent onPressEvent;

        public void OnClick()
        {
            if (onClickEvent != null)
            {
                var OldfuncSlot = onClickEvent;
                onClickEvent = null;
                OldfuncSlot();
            }
        }
        public void OnDrag(Vector2 delta)
        {
            if (onDragEvent != null)
            {
                var OldfuncSlot = onDragEvent;
                onDragEvent = null;
                OldfuncSlot();
            }
        }
        public void OnPress(bool press)
        {
            if (press)
            {
                if (onPressEvent != null)
                {
                    var OldfuncSlot = onPressEvent;
                    onPressEvent = null;
                    OldfuncSlot();
                }
            }
        }
        /// <summary>
        /// Returns the existing helper on obj or adds one, so this method never gives an object a
        /// second copy.
        /// </summary>
        public static GuideButtonHelper AddBehaviour(GameObject obj)
        {
            GuideButtonHelper btn = null;
            btn = obj.GetComponent<GuideButtonHelper>();
            if (btn == null)
            {
                btn = obj.AddComponent<GuideButtonHelper>();
            }
            return btn;
        }
    }
}
