/*
 * Fills one row of the live world boss ranking. It shows the rank, name, damage and share of the
 * boss's total HP, and highlights the local player's row.
 */
using UnityEngine;

namespace CysaVel
{
    namespace UI
    {
        public class UIWBLeftRankItem : MonoBehaviour
        {
            public UISprite m_rankSprite;
            public UILabel m_rank;
            public UILabel m_name;
            public UILabel m_damage;

            public void SetRank(WorldBossPlayerSimpleInfo info)
            {
                // Ranks 1 to 3 use a numbered sprite and leave the text empty. Any other rank,
                // including 0 or a negative value, is shown as plain text.
                if (info.rank <= 3 && info.rank >= 1)
                {
                    m_rank.text = string.Empty;
                    m_rankSprite.gameObject.SetActive(true);
                    m_rankSprite.spriteName = "UI_BOSS_shuzi" + info.rank;
                }
                else
                {
                    m_rankSprite.gameObject.SetActive(false);
                    m_rank.text = info.rank.ToString();
                }
                m_name.text = info.name;
                string damage = info.hurt.ToString();
                // Damage above 100,000,000 is shown in units of that amount with four decimals.
                // For example, 250,000,000 becomes "2.5000E".
                if (info.hurt > 100000000)
                {
                    damage = string.Format("{0:f4}E", info.hurt/100000000.0f);
                }
                // The percentage is hurt times 100 over the boss's total HP, with two decimals.
                // For example, 5,000 of 200,000 gives "5000(2.50%)".
                m_damage.text = damage + "(" + string.Format("{0:f2}", info.hurt*100.0f/WorldBossManager.Instance.BossTotalHp) + "%)";
                
                // 玩家名字和伤害默认白色，如果是自己则修改为淡黄色
                Color c = new Color(1, 1, 1);
                if (info.playerId == UserManager.Instance.CurPlayer.Uid)
                {
                    c = new Color(238.0f / 255.0f, 203.0f / 255.0f, 110.0f / 255.0f);
                }
                m_rank.color = c;
                m_name.color = c;
                m_damage.color = c;
            }
        }
    }
}
