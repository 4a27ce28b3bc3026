/*
 * Sizes a speech bubble to fit its text. The label first grows freely; if it ends up wider than
 * 320, it is fixed at 320 and wraps by growing in height instead. The background is the label's
 * size plus 30 by 21, and the tail sits below the background.
 */
using UnityEngine;

namespace Battle
{
    public class SpeakBubble : MonoBehaviour
    {
        public UISprite m_bg;//气泡背景
        public UILabel m_content;//文本
        public UISprite m_jian;//小尖角

        public void SetText(string content)
        {
            m_content.overflowMethod = UILabel.Overflow.ResizeFreely;
            m_content.text = string.Empty;
            m_content.text = content;

            if (m_content.width > 320)
            {
                m_content.overflowMethod = UILabel.Overflow.ResizeHeight;
                m_content.width = 320;
                m_content.text = string.Empty;
                m_content.text = content;
            }
            int width = m_content.width + 30;
            int height = m_content.height + 21;
            m_bg.width = width;
            m_bg.height = height;
            // Example: a label of 200 by 40 gives a 230 by 61 background, and the tail goes to y =
            // -61/2 - 4 = -34 with integer division.
            m_jian.transform.localPosition = new Vector3(0, -height / 2 - 4, 0);
        }

    }
}
