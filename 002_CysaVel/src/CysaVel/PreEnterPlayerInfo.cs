/*
 * Client-side copy of the pre-enter player record, which the protocol sends as
 * PB.PreEnterPlayerInfo. InitData copies the four fields in from a protocol object, and
 * GeneratePBPreEnterPlayerInfo builds a new protocol object from an instance. LoginManager holds
 * one in its PreEnterPlayer property.
 */
namespace CysaVel
{
    public class PreEnterPlayerInfo
    {
        private long m_playerId;
        private int m_heroId;
        /// <summary>
        /// Starts as the empty string; InitData overwrites it with whatever the protocol object
        /// holds.
        /// </summary>
        private string m_nickname = string.Empty;
        private int m_level;

        public PreEnterPlayerInfo()
        { 
        }

        public long PlayerId
        {
            get { return m_playerId; }
            set { m_playerId = value; }
        }

        public int HeroId
        {
            get { return m_heroId; }
            set { m_heroId = value; }
        }

        public string Nickname
        {
            get { return m_nickname; }
            set { m_nickname = value; }
        }

        public int Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public void InitData(CysaVel.PB.PreEnterPlayerInfo playerInfo)
        {
            m_playerId = playerInfo.playerId;
            m_heroId = playerInfo.heroId;
            m_nickname = playerInfo.nickname;
            m_level = playerInfo.level;
        }

        public static CysaVel.PB.PreEnterPlayerInfo GeneratePBPreEnterPlayerInfo(PreEnterPlayerInfo playerInfo)
        {
            // Builds a new protocol object on each call. playerInfo must not be null, because its
            // properties are read directly.
            CysaVel.PB.PreEnterPlayerInfo pbPlayerInfo = new PB.PreEnterPlayerInfo();
            pbPlayerInfo.playerId = playerInfo.PlayerId;
            pbPlayerInfo.heroId = playerInfo.HeroId;
            pbPlayerInfo.nickname = playerInfo.Nickname;
            pbPlayerInfo.level = playerInfo.Level;

            return pbPlayerInfo;
        }
    }
}
