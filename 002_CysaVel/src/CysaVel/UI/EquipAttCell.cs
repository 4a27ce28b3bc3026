/*
 * A row that shows one equipment attribute as a localized "name:" label and a value label.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipAttCell : MonoBehaviour
    {
        public UILabel m_AttNameLb;
        public UILabel m_AttValueLb;

        public void Init(string name, string value)
        {
            m_AttNameLb.text = name + LanguageManager.Instance.GetText("symbol", ":");
            m_AttValueLb.text = value;
        }

        public void PlayTweenColor()
        {
            // The name label must carry a TweenColor component; otherwise GetComponent returns
            // null and the call throws.
            TweenColor colorTween = m_AttNameLb.GetComponent<TweenColor>();
            colorTween.method = UITweener.Method.EaseIn;
            colorTween.PlayForward();
        }
    }
}
