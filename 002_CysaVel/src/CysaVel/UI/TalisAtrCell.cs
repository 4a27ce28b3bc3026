/*
 * Shows one talisman attribute as a name and a value text, plus a bar filled to value divided by
 * maxAttrValue that is visible only when isRandom is true.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TalisAtrCell : MonoBehaviour
    {
        public UILabel m_attName;
        public UILabel m_attValue;
        public UISlider m_attValueBar;

        public TalisAtrCell()
        {
        }

        public void Init(TalismanAttrValueInfo info,bool isRandom = true)
        {
            m_attValueBar.gameObject.SetActive(isRandom);
            m_attName.text = info.name;
            m_attValue.text = info.AttValue;
            m_attValueBar.value = info.value / info.maxAttrValue;
        }
    }
}
