/*
 * Tab button for the seven-day page. InitTab sets the same text on its on and off labels, and
 * openLeftTab forwards a numeric index to the page given through SetParentObj, which must be
 * called first.
 */
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{ 
    public class SevenDayLeftTab : MonoBehaviour
    {
        public UILabel m_tabOnText;
        public UILabel m_tabOffText;
        private SevenDayPage m_SevenDayPage;
        public UIRedTip m_redTip;

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void InitTab(string text)
        {
            this.m_tabOnText.text = text;
            this.m_tabOffText.text = text;
        }

        public void SetParentObj(SevenDayPage obj)
        {
            this.m_SevenDayPage = obj;
        }

        /// <summary>
        /// cur must parse as an integer, because int.Parse throws otherwise.
        /// </summary>
        public void openLeftTab(string cur)
        {
            this.m_SevenDayPage.GetComponent<SevenDayPage>().OnClickLeftTab(int.Parse(cur));
        }

        public void UpdateRedTip()
        {
        }
    }
}
