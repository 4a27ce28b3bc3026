/*
 * Fills one before/after comparison row with the same attribute name on both sides and each value
 * prefixed with a plus sign, e.g. 10 and 15 show as +10 and +15, and can attach a refresh effect
 * under its effect anchor.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroAttCompItem : MonoBehaviour
    {
        public UILabel m_BeforeAttName;
        public UILabel m_BeforeAttValue;
        public UILabel m_AfterAttName;
        public UILabel m_AfterAttValue;

        public GameObject m_Effect;

        public void Init(string name, string beValue, string nowValue)
        {
            m_BeforeAttName.text = name;
            m_BeforeAttValue.text = "+" + beValue;
            m_AfterAttName.text = name;
            m_AfterAttValue.text = "+" + nowValue;
        }

        public void AddEffect(UIPage parentPage)
        {
            GameObject go = UITools.CreatObj("Effect/UI/mf_yidongshuaxin");
            if (go)
            {
                UITools.AddChildSafe(go, m_Effect.gameObject);
            }
        }
    }
}
