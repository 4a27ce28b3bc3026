/*
 * Holds the champions betting state: whether the player has bet, which player was bet on, the
 * betting window, and one entry per candidate with rank, compensation rate and both money counts.
 * InitChampionsGambleInfo rebuilds the candidate list from SCGetChampionsGamble and sorts it by
 * rank. UpdateGambleAllSimpleInfo later refreshes entries matched by rank. Release drops the list,
 * so updates need a fresh init afterwards.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class ChampionsGambleInfo
    {
        /// <summary>
        /// Starts as true until a server message sets it.
        /// </summary>
        private  bool m_isGamble = true;
        private  List<ChampionsGamblePlayerInfo> m_gamblePlayerInfo;
        private int m_norMoney;
        private int m_speMoney;
        private long m_gamblePlayerid;
        private long m_StartGambleTime;
        private long m_EndGambleTime;
        
        public  long GamblePlayerId
        {
            set { m_gamblePlayerid = value; }
            get{ return m_gamblePlayerid; }
        }

        public  bool IsGamble
        {
            get { return m_isGamble; }
        }
   
        public  List<ChampionsGamblePlayerInfo> GamblePlayerInfo
        {
            get{ return m_gamblePlayerInfo; }           
        }

        /// <summary>
        /// Half-open window in server time: with a start of 1000 and an end of 2000, 1999 gives
        /// true and 2000 gives false.
        /// </summary>
        public bool IsCanGambleTime
        {
            get
            {
                long curTime=ServerTimerTool.ServerUtcNow;
                if (curTime >= m_StartGambleTime && curTime < m_EndGambleTime)
                {
                    return true;
                }
                return false;
            }
        }

        public void Release()
        {
            m_gamblePlayerInfo = null;
        }

        public void InitChampionsGambleInfo(PB.SCGetChampionsGamble data)
        {
            // The money totals are stored before the entries are built, because
            // UpdateGambleSimpleInfo copies them into each entry.
            m_norMoney = data.norMoneyCount;
            m_speMoney = data.supecialMoneyCount;
            SetIsGamble(data.isGamble);
            GamblePlayerId = data.gamblePlayerid;
            m_gamblePlayerInfo = new List<ChampionsGamblePlayerInfo>();
            foreach (var temp in data.gamblePlayerInfo)
            {
                ChampionsGamblePlayerInfo player=new ChampionsGamblePlayerInfo();
                UpdateGambleSimpleInfo(temp.gamblesimpleinfo,player);
                PreviewPlayerSimple preview=new PreviewPlayerSimple();
                preview.InitData(temp.playerinfo);
                player.playerinfo = preview;
                m_gamblePlayerInfo.Add(player);
            }
            // Orders candidates by rank through UITools.SortFromSmallToBig.
            m_gamblePlayerInfo.Sort((ChampionsGamblePlayerInfo p1,ChampionsGamblePlayerInfo p2)=>
                {
                    return UITools.SortFromSmallToBig(p1.rank,p2.rank);
                });
        }

        public void InitGambleActiveTime(long start, long end)
        {
            m_StartGambleTime = start;
            m_EndGambleTime = end;
        }

        /// <summary>
        /// Rank is the matching key: each incoming info updates the first candidate with the same
        /// rank, and an info whose rank matches no candidate is ignored.
        /// </summary>
        public void UpdateGambleAllSimpleInfo(List<PB.ChampionsGambleSimpleInfo> infos)
        {
            foreach (var temp in infos)
            {
                foreach (var player in m_gamblePlayerInfo)
                {
                    if (temp.rank == player.rank)
                    {
                        UpdateGambleSimpleInfo(temp, player);
                        break;
                    }
                }
            }
        }        
        /// <summary>
        /// Both money counts come from the object-level totals, so every entry gets the same
        /// values.
        /// </summary>
        private  void UpdateGambleSimpleInfo(PB.ChampionsGambleSimpleInfo info,ChampionsGamblePlayerInfo d)
        {
            d.rank = info.rank;
            d.compensateRate = info.compensateRate;
            d.norMoneyCount = m_norMoney;
            d.supecialMoneyCount = m_speMoney;                
        }

        public  void SetIsGamble(bool isgamble)
        {
            m_isGamble = isgamble;
        }
    }
    /// <summary>
    /// One betting candidate: rank, compensation rate, the two money counts and the player preview.
    /// </summary>
    public class ChampionsGamblePlayerInfo
    {
        public int rank;
        public float compensateRate;
        public long norMoneyCount;
        public long supecialMoneyCount;
        public PreviewPlayerSimple playerinfo;
    }
}
