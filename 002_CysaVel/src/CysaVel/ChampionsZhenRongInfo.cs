/*
 * Holds one player's team state from a PB.SCRequestChampionsZhenRong response: player preview,
 * slot heroes, stage, win and fail counts, online flag and m_noChangeTime. InitData fills every
 * field. UpdateData swaps in a newly built hero list. ChangeBattleTeam sets the stage and refills
 * the existing list in place. FirstPosHero reads the slot with position 1.
 */
using System;
using System.Collections.Generic;

namespace CysaVel {
    public class ChampionsZhenRongInfo {

        PreviewPlayerSimple m_player;
        List<ChampionsZhenRongHeroInfo> m_battleHeros;
        int m_battleStage;
        int m_failTime;
        int m_winTime;
        bool m_isOnLine;
        Int64 m_noChangeTime;
        public PreviewPlayerSimple Player {
            get {
                return m_player;
            }
        }
        public List<ChampionsZhenRongHeroInfo> BattleHeros {
            get {
                return m_battleHeros;
            }
        }
        public int BattleStage {
            get { return m_battleStage; }
            set { m_battleStage = value; }
        }
        public int FailTime {
            get {
                return m_failTime;
            }
        }
        public int WinTimeCount {
            get {
                return m_winTime;
            }
        }
        public bool IsOnLine {
            get {
                return m_isOnLine;
            }
        }
        /// <summary>
        /// Total battles played, for example 3 wins and 2 fails give 5.
        /// </summary>
        public int BattleTime {
            get { return m_failTime + m_winTime; }
        }
        /// <summary>
        /// Returns the same field as WinTimeCount.
        /// </summary>
        public int WinTime {
            get {
                return m_winTime;
            }
        }
        public Int64 NoChangeTime {
            get {
                return m_noChangeTime;
            }
        }
        /// <summary>
        /// Returns the hero of the first slot whose position is 1. It returns null when the list is
        /// null or empty, when no slot matches, or when the matching slot has no hero.
        /// </summary>
        public Hero FirstPosHero {
            get {
                if (m_battleHeros == null)
                    return null;
                if(m_battleHeros.Count >0) {
                    foreach(var info in m_battleHeros) {
                        if (info.ChampionHeroPos == 1)
                            return info.PosHero;
                    }
                }
                return null;
            }
        }
        public ChampionsZhenRongInfo() {

        }
        public void InitData(PB.SCRequestChampionsZhenRong msg) {
            m_player = null;
            // If GenrateList throws, m_battleHeros stays null and does not keep the previous list.
            m_battleHeros = null;
            m_player = new PreviewPlayerSimple();
            m_player.InitData(msg.player);
            m_battleHeros = ChampionsZhenRongHeroInfo.GenrateList(msg.jiFenZhenRongHeros);
            m_battleStage = msg.step;
            m_isOnLine = msg.isOnLine;
            m_winTime = msg.iVoctoryTimes;
            m_failTime = msg.iFailedTimes;
            m_noChangeTime = msg.noChangeTime;
        }
        public void UpdateData(List<PB.ChampionsZhenRongHeroInfo> info) {
            // Assigns a new list object, so a reference got earlier from BattleHeros still points
            // to the old list.
            m_battleHeros = ChampionsZhenRongHeroInfo.GenrateList(info);
        }

        /// <summary>
        /// Changes the existing list object, so any code holding the BattleHeros reference sees the
        /// new heroes.
        /// </summary>
        public void ChangeBattleTeam(int battleStep,List<ChampionsZhenRongHeroInfo> battleHeros) {
            m_battleStage = battleStep;
            // Replaces the list contents with battleHeros; this
            // throws if InitData or UpdateData has not set the list.
            m_battleHeros.Clear();
            m_battleHeros.AddRange(battleHeros);
        }



    }
}
