/*
 * Sets the clip height of a panel and the object's offset from a hero quality value, and for
 * qualities above 1 adds a break effect. Quality 1 uses the fixed 60, and other qualities read a
 * height from the stages list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenrongBreakEffect : MonoBehaviour
    {
        public UIPanel m_aniPanel;
        const float m_stageInit = 60f;
        public List<float> stages = new List<float>();
        public GameObject m_effect;

        public void Init(int qua)
        {
            if (qua == 1)
            {
                // The clip centre Y and the object's local Y get the same value with opposite
                // signs.
                m_aniPanel.baseClipRegion = new Vector4(m_aniPanel.baseClipRegion.x, m_stageInit, m_aniPanel.baseClipRegion.z, m_aniPanel.baseClipRegion.w);
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -m_stageInit, gameObject.transform.localPosition.z);
            }
            else {
                // For example, quality 2 gives index 1, quality 7 gives 0 and quality 8 gives 1,
                // so stages needs six entries.
                int index = (qua - 1) % 6;
                m_aniPanel.baseClipRegion = new Vector4(m_aniPanel.baseClipRegion.x, stages[index], m_aniPanel.baseClipRegion.z, m_aniPanel.baseClipRegion.w);
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -stages[index], gameObject.transform.localPosition.z);
                CreatEffect(qua);
            }
        }

        void CreatEffect(int qua)
        {
            // Qualities 2 to 7 give t = 0, 8 to 13 give 1 and 14 to 19 give 2; any other t keeps
            // the first effect name.
            int t = (qua - 2) / 6;
            string efName = "ui_tupo_1";
            switch (t)
            {
                case 0:
                    efName = "ui_tupo_1";
                    break;
                case 1:
                    efName = "ui_tupo_2";
                    break;
                case 2:
                    efName = "ui_tupo_3";
                    break;
                default:
                    break;
            }
            // The previous effect is cleared before the new one is added.
            UITools.CleanParentChlid(m_effect);
            GameObject go = UITools.CreatEffect(efName, 0f);
            UITools.AddChildSafe(go, m_effect);
        }
    }
}
