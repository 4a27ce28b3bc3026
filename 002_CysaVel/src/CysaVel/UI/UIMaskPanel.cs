using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// The full-screen black mask that BoxManager.CreatMaskPanel lays over the UI. BlackToWhite
    /// starts black and fades out over the given time; the other kind first darkens to full black
    /// in the first half and fades out in the second. Once clear, the mask destroys itself.
    /// </summary>
    public class UIMaskPanel : MonoBehaviour
    {
        public enum MaskType
        {
            BlackToWhite = 0,        // 淡出
            WhiteToBlackToWhite = 1, // 渐变全黑之后的淡出
        }

        private MaskType m_type;
        private float m_time;
        private float m_passed;
        private UIPanel m_panel;

        public void Init(MaskType t, float time)
        {
            m_type = t;
            m_time = time;
            m_passed = 0f;
            m_panel = GetComponent<UIPanel>();
            m_panel.alpha = t == MaskType.BlackToWhite ? 1f : 0f;
        }

        void Update()
        {
            m_passed += Time.deltaTime;
            float p = m_time > 0f ? Mathf.Clamp01(m_passed / m_time) : 1f;
            m_panel.alpha = m_type == MaskType.BlackToWhite ? 1f - p : 1f - Mathf.Abs(2f * p - 1f);
            if (p >= 1f)
            {
                Destroy(gameObject);
            }
        }
    }
}
