/*
 * Holds one champions fight report, made of the fight type and its list of report strings, both
 * taken from a JiFenSaiZhanBao packet.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{ 
    /// <summary>
    /// 冠军坛战报信息--战报信息
    /// </summary>
    public class ChampionsFightLogInfo
    { 
        private Battle.ChampionsFightType m_fightNum;
        public Battle.ChampionsFightType FightNum { get { return m_fightNum; } } 
        
        /// <summary>
        /// Starts as an empty list so LogList is non-null before InitData runs.
        /// </summary>
        private List<string> m_logList = new List<string>();
        public List<string> LogList { get { return m_logList; } } 

        public void InitData(JiFenSaiZhanBao info)
        {
            m_logList = info.reportInfos;
            m_fightNum = (Battle.ChampionsFightType)info.fightNum;
        }
    } 
}
