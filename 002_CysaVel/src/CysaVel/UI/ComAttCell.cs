/*
 * A row that shows an attribute name and its value with a leading plus sign, filled from an
 * Attribute or from two strings. Setters adjust font size, colours, width, and the horizontal gap
 * between the two labels.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    public class ComAttCell : MonoBehaviour
    {
        public UILabel m_AttName;
        public UILabel m_AttValue;

        public void Init(Attribute att)
        {
            m_AttName.text = att.Text;
            // The plus sign is always added, so the value string should not carry its own sign.
            m_AttValue.text = "+" + att.ValueString;
        }

        public void Init(string attName, string attValue)
        {
            m_AttName.text = attName;
            m_AttValue.text = "+" + attValue;
        }

        public void SetFontSize(int size)
        {
            m_AttName.fontSize = size;
            m_AttValue.fontSize = size;
        }

        public void SetAttNameColor(Color color)
        {
            m_AttName.color = color;
        }

        public void SetAttValueColor(Color color)
        {
            m_AttValue.color = color;
        }

        public void SetWidth(int width)
        {
            m_AttName.width = width;
            m_AttValue.width = width;
        }

        public void SetDistance(float distance)
        {
            Vector3 vpos = m_AttName.transform.localPosition;
            // Places the value label distance units to the right of the name label's local x,
            // copying the name label's y and z.
            m_AttValue.transform.localPosition = new Vector3(vpos.x + distance, vpos.y, vpos.z);
        }
    }
}
