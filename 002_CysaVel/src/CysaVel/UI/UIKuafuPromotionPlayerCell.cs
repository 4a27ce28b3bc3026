/*
 * A ranked player row in the promotion list. Init stores the player and server ids, fills the
 * shared fields through the base class, then applies rank styling and shows or hides the check
 * button. The check button requests the player's details and opens the player info page with them.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuPromotionPlayerCell : UIKuafuPlayerCellBase
    {
        public GameObject m_bgSprite;
        public UISprite m_rankSprite;
        public UILabel m_rankLab;
        public GameObject m_checkButton;

        /// <summary>
        /// Kept from Init so OnCheckButton can request this player's details.
        /// </summary>
        private long m_playerId;
        private int m_serverId;

        public void Init(int rank, KuafuBattleType kuafuType, PlayerSimpleInfo playerInfo , bool showBtn)
        {
            m_playerId = playerInfo.playerId;
            m_serverId = playerInfo.serverId;

            // Odd ranks hide the background, so only even rows show it. This code never re-enables
            // the background.
            if (rank % 2 == 1)
            {
                m_bgSprite.SetActive(false);
            }

            Init(playerInfo, LanguageManager.Instance.GetText("common", "check"));

            // When the type value is 0, the region text set by the base Init is cleared.
            if ((int)kuafuType == 0 && m_regionLab != null)
            {
                m_regionLab.text = string.Empty;
            }

            // Ranks 1 to 3 use a sprite named after the rank, so rank 2 uses "liaotian_img_2".
            // Rank 4 and above show the number in the label instead.
            if (rank <= 3)
            {
                if (m_rankSprite != null)
                {
                    m_rankSprite.spriteName = "liaotian_img_" + rank;
                    m_rankSprite.gameObject.SetActive(true);
                }
                if (m_rankLab != null)
                {
                    m_rankLab.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_rankSprite != null)
                {
                    m_rankSprite.gameObject.SetActive(false);
                }
                if (m_rankLab != null)
                {
                    m_rankLab.text = rank.ToString();
                    m_rankLab.gameObject.SetActive(true);
                }
            }

            m_checkButton.SetActive(showBtn);
        }

        public void OnCheckButton()
        {
            KuaFuManager.Instance.GetKuafuPlayerInfo(m_playerId, m_serverId, ReceiveGetPlayerDetailInfoMessage);
        }

        private void ReceiveGetPlayerDetailInfoMessage(int errorCode, object extraObj, object customObj)
        {
            // A nonzero error code opens nothing.
            if (errorCode == 0)
            {
                var msg = extraObj as SCGetKuafuPlayerDetailInfo;

                var page = (UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty)) as UIPlayerInfoPage;
                page.RefreshData(msg.playerDetailInfo, true);
            }
        }
    }
}
