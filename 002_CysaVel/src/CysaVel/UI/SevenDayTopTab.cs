/*
 * One top tab of the seven-day page: it shows the same label in its on and off states and, when
 * opened, passes its index to the page.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class SevenDayTopTab : MonoBehaviour
    {
        public UILabel m_tabOnText;
        public UILabel m_tabOffText;
        public UIRedTip m_redTip;


       private SevenDayPage m_SevenDayPage;

        void Start()
        {
            
        }

        void Update()
        {
            
        }

        public void InitTab(string text)
        {
            m_tabOnText.text = text;
            m_tabOffText.text = text;
        }

        public void SetParentObj(SevenDayPage obj){
            m_SevenDayPage = obj;
        }

        public void openTopTab(string cur)
        {
            // SetParentObj must have run first, and cur must parse as an integer index.
            m_SevenDayPage.GetComponent<SevenDayPage>().OnClickTop(int.Parse(cur));
        }
    }
}
