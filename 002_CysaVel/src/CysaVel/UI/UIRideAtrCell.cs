/*
 * Shows one attribute row as a title label and a value label, both set together by Init.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIRideAtrCell : MonoBehaviour
    {
        public UILabel m_Title;
        public UILabel m_Count;

        public void Init(string title, string count)
        {
            m_Title.text = title;
            m_Count.text = count;
        }
    }
}
