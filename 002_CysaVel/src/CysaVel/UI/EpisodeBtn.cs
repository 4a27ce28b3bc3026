using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// A button of the dialog page (Episode/EpisodeBtn): the caller sets its text and click
    /// callback, then Init shows the text; a click runs the callback.
    /// </summary>
    public class EpisodeBtn : MonoBehaviour
    {
        public UILabel m_label;
        public string m_txt;
        public Void_Void m_clickCB;

        public void Init()
        {
            m_label.text = m_txt;
        }

        void OnClick()
        {
            if (m_clickCB != null)
            {
                m_clickCB();
            }
        }
    }
}
