/*
 * Shows one attribute increase by writing a title and an added amount into two labels.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHeroAtrUpShowBox : MonoBehaviour
    {
        public UILabel m_Title;
        public UILabel m_Count;

        public void Init(string title, string addCount)
        {
            m_Title.text = title;
            m_Count.text = addCount;
        }
    }
}
