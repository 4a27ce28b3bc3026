using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// Keeps where the members of the player's team stand on the world map, as the server last sent it.
    /// </summary>
    public class WorldMapManager
    {
        private static WorldMapManager s_instance;

        private List<TeamPlayerPos> m_teamPlayersPos = new List<TeamPlayerPos>();

        public static WorldMapManager Instance()
        {
            if (s_instance == null)
                s_instance = new WorldMapManager();
            return s_instance;
        }

        public void OnSCTeamPlayersPos(SCTeamPlayersPos recInfo)
        {
            m_teamPlayersPos = recInfo.teamPlayersPos;
        }
    }
}
