/*
 * One row in the list of previous activities. It shows that activity's champion through the base
 * player cell and opens the activity's promotion list when its button is pressed.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuPreviousCell : UIKuafuPlayerCellBase
    {
        public UILabel m_activityIndex;
        public GameObject m_championLogo;

        /// <summary>
        /// Activity index saved from Init for OnCheckAgainstButton.
        /// </summary>
        private int m_kaufuIndex;
        
        public void Init(bool isCur , KuafuPreviousInfo info)
        {
            m_kaufuIndex = info.index;
            // The current entry (row 0 on the list page) shows the champion logo with no index
            // text. Older entries hide the logo and show the formatted index.
            if(!isCur)
            {
                m_championLogo.SetActive(false);
                m_activityIndex.text = string.Format(LanguageManager.Instance.GetText("Kuafu","battleIndex"), info.index);
            }
            else
            {
                m_championLogo.SetActive(true);
                m_activityIndex.text = string.Empty;
            }
            Init(info.championInfo , LanguageManager.Instance.GetText("Kuafu", "battleAgainst"));
        }

        /// <summary>
        /// Opens the promotion list with stage 1 and type 1 for this index. The promotion page
        /// shows each player's check button only when this index is 0.
        /// </summary>
        public void OnCheckAgainstButton()
        {
            UIKuafuPromotionListPage.OpenKuafuPromotionListPage(1,
                1, m_kaufuIndex);
        }
    }
}
