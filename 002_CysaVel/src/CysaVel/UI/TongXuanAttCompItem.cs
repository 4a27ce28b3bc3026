/*
 * Fills one before-and-after row of an attribute comparison. Init writes both names and both
 * values, each value prefixed by its symbol. AddEffect attaches an effect object under the effect
 * anchor.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TongXuanAttCompItem : MonoBehaviour
    {
        /// <summary>
        /// 变化前属性
        /// </summary>
        public UILabel m_BeforeAttName;

        public UILabel m_BeforeAttValue;

        /// <summary>
        /// 变化后属性
        /// </summary>
        public UILabel m_AfterAttName;

        public UILabel m_AfterAttValue;

        public GameObject m_Effect;

        /// <summary>
        /// A null or empty value leaves that value label blank and drops its symbol as well. For
        /// example, beSymbol "+" and beValue "15" show "+15".
        /// </summary>
        public void Init(string beName, string afterName, string beValue, string afteralue, string beSymbol, string afterSymbol)
        {
            m_BeforeAttName.text = beName;
            m_BeforeAttValue.text = string.Empty;
            if (!string.IsNullOrEmpty(beValue))
            {
                m_BeforeAttValue.text = string.Format("{0}{1}", beSymbol, beValue);
            }
            m_AfterAttName.text = afterName;
            m_AfterAttValue.text = string.Empty;
            if (!string.IsNullOrEmpty(afteralue))
            {
                m_AfterAttValue.text = string.Format("{0}{1}", afterSymbol, afteralue);
            }
        }
        public void AddEffect()
        {
            var obj = UITools.CreatObj("Effect/UI/mf_yidongshuaxin");
            // Nothing is attached when the effect prefab cannot be created.
            if (obj)
            {
                UITools.AddChildSafe(obj, m_Effect.gameObject);
            }
        }
    }
}
