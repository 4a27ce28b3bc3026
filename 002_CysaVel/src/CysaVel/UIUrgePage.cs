/*
 * Popup with three text labels, the first one formatted with the given name. Init must be called
 * to fill the labels, and any click closes the page.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UIUrgePage:UIPage
    {
        public UILabel m_lab1;
        public UILabel m_lab2;
        public UILabel m_lab3;

        public void Init(string name)
        {
            m_lab1.text = string.Format(LanguageManager.Instance.GetText("CommonLangue", "UIUrgePage1"), name);
            m_lab2.text = LanguageManager.Instance.GetText("CommonLangue", "UIUrgePage2");
            m_lab3.text = LanguageManager.Instance.GetText("CommonLangue", "UIUrgePage3");
        }

        public void OnAnyClick()
        {
            this.Close();
        }
    }
}
