/*
 * Wraps one join-application entry from a server message: the applicant's preview profile and the
 * application time.
 */
namespace CysaVel
{
    public class ApplyPlayersData
    {
        private PreviewPlayerSimple m_player;
        private long m_applyTime;

        public PreviewPlayerSimple player
        {
            get { return m_player; }
        }

        public long ApplyTime
        {
            get { return m_applyTime; }
        }

        public void InitData(CysaVel.PB.ApplyPlayersInfo item)
        {
            PreviewPlayerSimple nPlayer = new PreviewPlayerSimple();
            // If playerInfo is null, m_player keeps its earlier value (null on a fresh object),
            // and applyTime is copied regardless.
            if (item.playerInfo != null && item.playerInfo != null)
            {
                nPlayer.InitData(item.playerInfo);
                this.m_player = nPlayer;
            }

            m_applyTime = item.applyTime;
        }
    }
}
