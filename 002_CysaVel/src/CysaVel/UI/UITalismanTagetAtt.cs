/*
 * Shows one talisman attribute scaled by a factor, cut to an integer, with an arrow turned by
 * whether the value drops.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITalismanTagetAtt:MonoBehaviour
    {
        public UILabel m_targetAttNameLb;
        public UILabel m_targetAttValueLb;
        public UISprite m_arrow;
        public void Init(TalismanAttrValueInfo att, float change, bool isReduce)
        {
            m_targetAttNameLb.text = att.name;
            float targetValue = att.value * change;
            // The cast truncates toward zero: 10 × 1.25 = 12.5 shows 12.
            int shownValue = (int)targetValue;
            m_targetAttValueLb.text = shownValue.ToString();
            if (!isReduce)
            {
                m_arrow.transform.localRotation = new Quaternion(0, 0, 90, 0);
            }
            else
            {
                m_arrow.transform.localRotation = Quaternion.identity;
            }
        }
    }
}
