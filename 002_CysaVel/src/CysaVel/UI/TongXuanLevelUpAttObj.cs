/*
 * Writes an attribute name and its value, unformatted, into two labels.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TongXuanLevelUpAttObj : MonoBehaviour
    {
        public UILabel m_AttNameLb;

        public UILabel m_AttValueLb;

        public void Init(string name, string value)
        {
            m_AttNameLb.text = name;
            m_AttValueLb.text = value;
        }
    }
}
