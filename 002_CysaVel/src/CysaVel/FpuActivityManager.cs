/*
 * Caches the client state of a fight-capacity ranking activity. SendGetFpuActivityInfo requests
 * the player's rank, highest deployed hero star, ranking list and reward tiers.
 * OnGetFpuActivityInfo overwrites the cache and then calls the callback with 0. End times are set
 * separately through SetActivityTime. IsOpen, TimeStr and LeftDays compare them with server UTC
 * time, treating them as milliseconds. FightRankRewardInfo holds one reward tier built from a
 * response entry.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class FpuActivityManager
    {
        private static FpuActivityManager m_instance;

        private int m_myRank; //玩家排名
        private int m_heroStar; //当前上阵最高星级
        private List<PlayerRankInfo> m_rankList; //排行榜
        private List<FightRankRewardInfo> m_rewardList; //奖励预览
        private long m_activityEndTime;
        private long m_displayEndTime;

        public static FpuActivityManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FpuActivityManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {
            // Both lists are created once when Instance first builds the manager, so RankList and
            // RewardList are never null. Later responses clear and refill these same objects, so
            // callers holding the lists see the new content.
            if (m_rankList == null)
            {
                m_rankList = new List<PlayerRankInfo>();
            }

            if (m_rewardList == null)
            {
                m_rewardList = new List<FightRankRewardInfo>();
            }
        }

        private void Destory()
        {

        }

        public int MyRank
        {
            get
            {
                return m_myRank;
            }
        }

        public int HeroStar
        {
            get
            {
                return m_heroStar;
            }
        }

        public List<PlayerRankInfo> RankList
        {
            get
            {
                return m_rankList;
            }
        }

        public List<FightRankRewardInfo> RewardList
        {
            get
            {
                return m_rewardList;
            }
        }

        public long ActivityEndTime
        {
            get
            {
                return m_activityEndTime;
            }
        }

        public long ActivityDisplayEndTime
        {
            get
            {
                return m_displayEndTime;
            }
        }

        public bool IsOpen
        {
            get
            {
                // The activity stays open until the display end, which can differ from the
                // activity end. Before SetActivityTime both times are 0.
                return (ServerTimerTool.ServerUtcNow < m_displayEndTime);
            }
        }

        public string TimeStr
        {
            get
            {
                // Remaining milliseconds become seconds. Once the end has passed, a fixed zero
                // string is shown.
                int secs = (int)((m_activityEndTime - ServerTimerTool.ServerUtcNow) / 1000);
                if (secs > 0)
                {
                    return UI.UICommon.DivisionTimeDescFormat(secs, ":");
                }
                return "00:00:00";
            }
        }

        public int LeftDays
        {
            get
            {
                int secs = (int)((m_activityEndTime - ServerTimerTool.ServerUtcNow) / 1000);
                if (secs > 0)
                {
                    // Any partial day counts as a whole day. For example, 1 second left gives 1,
                    // 86400 gives 2 and 90000 gives 2. Zero or a past end time gives 0.
                    return secs / 3600 / 24 + 1;
                }
                return 0;
            }
        }

        public void SendGetFpuActivityInfo(LogicDelegate callBack)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = null;
            CSGetFightCapacityActivityInfo msg = new CSGetFightCapacityActivityInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetFightCapacityActivityInfo, msg,
               OnGetFpuActivityInfo, netCustom);
        }
        private void OnGetFpuActivityInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetFightCapacityActivityInfo packetReceive = (SCGetFightCapacityActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetFightCapacityActivityInfo);
                m_myRank = packetReceive.myRank;
                m_heroStar = packetReceive.heroStar;
                // Lists are cleared before refilling, so an empty response leaves empty lists
                // rather than stale entries.
                m_rankList.Clear();
                foreach (PlayerRankItem rankItem in packetReceive.rankInfo)
                {
                    PlayerRankInfo rankInfo = new PlayerRankInfo();
                    rankInfo.InitData(rankItem);
                    m_rankList.Add(rankInfo);
                }

                m_rewardList.Clear();
                foreach (FightRankReward reward in packetReceive.FightRankReward)
                {
                    FightRankRewardInfo rewardInfo = new FightRankRewardInfo();
                    rewardInfo.Init(reward);
                    m_rewardList.Add(rewardInfo);
                }

                // The callback receives 0 and a null data argument; the new values are read
                // through the properties.
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)netCustom.customDelegate)(0, null, netCustom.customObj);
                }
            }
            else
            {
                // On failure the cached rank, lists and times keep their previous values.
                LogicCommon.HandleNetError(receiveData, netCustom);
            }

        }

        public void SetActivityTime(long actEndTime, long showEndTime)
        {
            m_activityEndTime = actEndTime;
            m_displayEndTime = showEndTime;
        }
    }

    public class FightRankRewardInfo
    {
        private int m_fightPower;
        private int m_maxRank;
        private int m_minRank;
        private List<Reward> m_rewardList;

        public int FightPower
        {
            get
            {
                return m_fightPower;
            }
        }

        public int MaxRank
        {
            get
            {
                return m_maxRank;
            }
        }

        public int MinRank
        {
            get
            {
                return m_minRank;
            }
        }

        public List<Reward> RewardList
        {
            get
            {
                return m_rewardList;
            }
        }

        public void Init(FightRankReward data)
        {
            m_fightPower = data.fightCapacity;
            m_maxRank = data.maxRank;
            m_minRank = data.minRank;
            // A new list on each Init, so re-initialising replaces rewards instead of appending to
            // them.
            m_rewardList = new List<Reward>();

            foreach (SingleObject reward in data.singleObject)
            {
                m_rewardList.Add(new Reward(reward));
            }
        }


    }

}
