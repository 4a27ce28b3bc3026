/*
 * One log row: the title wrapped in NGUI color markup, followed by the plain description, with
 * optional drag forwarding to the list's scroll view.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class UICountryRecordCell : MonoBehaviour
    {
        public UILabel m_Content;
        public UIDragScrollView m_Drag;

        public void Init(CountryHistoryLog log, UIScrollView scrollView = null)
        {
            this.m_Content.text = "[ffb260]" + log.Title + "[-]" + log.Desc;
            if (scrollView != null)
            {
                this.m_Drag.scrollView = scrollView;
            }
        }
    }
}
