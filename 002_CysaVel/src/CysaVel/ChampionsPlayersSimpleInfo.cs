/*
 * Turns a ChampionsPlayerInfo packet into a ranked player summary holding a PreviewPlayerSimple
 * and one Hero object for each hero in its simple info.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class ChampionsPlayersSimpleInfo
    {
        private int m_rank;
        public int Rank { get { return m_rank; } }
        private PreviewPlayerSimple m_playerInfo;
        public PreviewPlayerSimple PlayerInfo { get { return m_playerInfo; } }
        private List<Hero> m_heros;
        public List<Hero> Heros { get { return m_heros; } }

        public void InitData(ChampionsPlayerInfo info)
        { 
            // A new list is made on every call, so calling InitData again replaces the heroes
            // instead of appending to them.
            m_heros = new List<Hero>();
            m_playerInfo = new PreviewPlayerSimple();
            m_playerInfo.InitData(info.simpleInfo);
            foreach (var n in info.simpleInfo.heros)
            {
                //英雄数据
                Hero h = new Hero();
                h.InitData(n);
                m_heros.Add(h);
            }
            m_rank = info.championsRank;
        }
    }
}
