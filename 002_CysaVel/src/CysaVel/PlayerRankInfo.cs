/*
 * Holds one leaderboard entry as read-only values. InitData copies the rank and two numeric scores
 * from a PlayerRankItem, plus a player preview built from its playerInfo when that is present, and
 * UpdateRankInfo simply reruns the same copy.
 */
using CysaVel.PB;

namespace CysaVel
{
    public class PlayerRankInfo
    {
        private PreviewPlayerSimple m_player;
        private int m_rank;
        private long m_number1;
        private long m_number2;


        public PlayerRankInfo()
        {

        }

        public PreviewPlayerSimple CurPlayer
        {
            get
            {
                return m_player;
            }
        }

        public int Rank
        {
            get
            {
                return m_rank;
            }
        }

        public long Number1
        {
            get { return m_number1; }
        }

        public long Number2
        {
            get { return m_number2; }
        }

        /// <summary>
        /// A null item changes no field. A missing playerInfo keeps the previous m_player, which is
        /// null on a fresh instance, while rank and both numbers are still overwritten.
        /// </summary>
        public void InitData(PlayerRankItem item)
{
            if (item == null)
            {
                return;
            }
            PreviewPlayerSimple player = new PreviewPlayerSimple();
            if (item.playerInfo != null && item.playerInfo != null)
            {
                player.InitData(item.playerInfo);
                m_player = player;
            }
            m_rank = item.rank;
            m_number1 = item.number;
            m_number2 = item.number2;
        }
        public void UpdateRankInfo(PlayerRankItem item)
        {
            InitData(item);
        }
    }
}
