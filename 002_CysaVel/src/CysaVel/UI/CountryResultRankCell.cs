/*
 * Fills one kill-ranking row from a rank entry, showing the rank, the player name, the localized
 * VIP caption with its level, and the localized kill caption with the count.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class CountryResultRankCell : MonoBehaviour
    {
        public UILabel m_rank;
        public UILabel m_name;
        public UILabel m_vip;
        public UILabel m_killcout;


        public void Init(CountryWarReusltRankInfo r)
        {
            m_rank.text = r.rank.ToString();
            m_name.text = r.playername.ToString();
            m_vip.text = LanguageManager.Instance.GetText("countryWar", "vip") + " " + r.viplev;
            // NGUI color markup tints the kill caption and the count separately, and each span is
            // closed with [-].
            m_killcout.text = "[FBEBCA]" + LanguageManager.Instance.GetText("countryWar", "kill") + "[-] [61E2B0]" + r.killCount + "[-]";
        }
    }
}
