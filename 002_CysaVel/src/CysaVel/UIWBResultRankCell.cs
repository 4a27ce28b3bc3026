/*
 * Fills one row of the world boss result ranking. Ranks above 3 are shown as a text label; any
 * other rank shows a sprite from UICommon.GetRankThreeSprite.
 */
using UnityEngine;

namespace CysaVel
{
    namespace UI
    {
        public class UIWBResultRankCell : MonoBehaviour
        {
            public UILabel m_RankName;
            public UISprite m_threeRank;
            public UILabel m_TenRank;
            public UILabel m_HurtLb;
            public UISprite m_Bg;

            public void Init(WorldBossPlayerSimpleInfo info)
            {
                // Every cell uses the same background sprite, whatever its rank.
                m_Bg.spriteName = "wboss_img_mingci_di_1";
                m_RankName.text = info.name;
                m_HurtLb.text = info.hurt.ToString();
                // Only one of the two rank widgets is active at a time. Ranks of 3 or below,
                // including 0, take the sprite path.
                if (info.rank > 3)
                {
                    m_threeRank.gameObject.SetActive(false);
                    m_TenRank.gameObject.SetActive(true);
                    m_TenRank.text = info.rank.ToString();
                }
                else
                {
                    m_threeRank.gameObject.SetActive(true);
                    m_TenRank.gameObject.SetActive(false);
                    m_threeRank.spriteName = UICommon.GetRankThreeSprite(info.rank);
                }
            }
        }
    }
}
