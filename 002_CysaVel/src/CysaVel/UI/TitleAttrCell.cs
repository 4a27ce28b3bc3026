/*
 * Shows one title attribute as a name label and a "+value" label, with two ways to recolor the
 * value.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TitleAttrCell:MonoBehaviour
    {
        public UILabel m_AttName;
        public UILabel m_AttValue;

        public void Init(Attribute att)
        {
            m_AttName.text = att.Text;
            m_AttValue.text = "+" + att.ValueString;
        }

        public void SetColorUp()
        {
            // Wraps the current text in green color markup. A second call wraps it again instead
            // of replacing the tag.
            m_AttValue.text = "[69cb67]" + m_AttValue.text + "[-]";
        }

        public void SetColorBeforeUp()
        {
            // 255/255 is integer division and equals 1, so this sets the label to white (1, 1, 1).
            m_AttValue.color = new Color(255/255, 255/255, 255/255);
        }
    }
}
