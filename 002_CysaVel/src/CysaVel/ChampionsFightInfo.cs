/*
 * Holds one player entry of a champions fight report, filled from a ChampionsBaQiangPlayerInfo
 * packet and exposed through read-only properties.
 */
using System;
using CysaVel.PB;
namespace CysaVel
{
    /// <summary>
    /// 冠军坛战报信息--玩家信息
    /// </summary>
    public class ChampionsFightInfo
    {
        private PreviewPlayerSimple m_playerInfo;
        public PreviewPlayerSimple PlayerInfo { get { return m_playerInfo; } }
        private int m_state;
        public int State { get { return m_state; } } 
        private int m_index;
        public int Index { get { return m_index; } }
       
        public void InitPlayerData(ChampionsBaQiangPlayerInfo info)
        {
            // When playerImfo is null no player object is built, so PlayerInfo keeps its earlier
            // value (null on a fresh instance); state and index are copied either way.
            if (info.playerImfo != null)
            {
                m_playerInfo = new PreviewPlayerSimple();
                m_playerInfo.InitData(info.playerImfo);
            }
            m_state = info.state;
            m_index = info.index;
        }
    }
}
