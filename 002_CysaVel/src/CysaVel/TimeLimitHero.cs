/*
 * Holds the client state of the time-limited hero event and keeps it in step with the server over
 * HTTP. GetlimitHeroAllInfo loads everything: costs, rank rewards, score ranking, hero list, score
 * boxes, the event window, the free flag and the remaining count. The rank refresh, draw and
 * box-open requests then update only the parts their replies carry. Score boxes move through
 * stages 1, 2 and 3, and TipRedManager shows the event's red tip whenever a box is at stage 2 or a
 * free draw is available. The time properties compare the stored window with
 * ServerTimerTool.ServerUtcNow in milliseconds.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using LitJson;

namespace CysaVel
{
    public class LimitHeroManager
    {
        private static LimitHeroManager m_instance;
        //变量
        private bool m_isFree;
        /// <summary>
        /// Event start and end in server UTC milliseconds, set by the info reply or by
        /// UpDateActiveTime. The open checks treat the event as running when now is at least the
        /// start and before the end.
        /// </summary>
        private long m_activeStartTime;
        private long m_activeTime;
        private int m_score;
        private int m_rank;
        private int m_showHeroid;
        private List<LimitHeroRankReward> m_rankRewards;
        private List<LimitHeroScoreRank> m_rankscores;
        private List<LimitHeroScoreBox> m_scoreBox;
        private EndTimeShow m_endTimeShow;
        private int m_oneRuby;
        private int m_tenRuby;
        /// <summary>
        /// Copied from rubyLeftMustCounts in the info and draw replies and exposed unchanged
        /// through SurplusCout.
        /// </summary>
        private int m_SurplusCount;
        private List<SimpleHeroShowData> m_herodatas;
        
        public LimitHeroManager()
        { }
        public static LimitHeroManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LimitHeroManager();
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
        }
        void Init()
        {
        }
        void Destory()
        {
            m_rankRewards = null;
            m_rankscores = null;
            m_scoreBox = null;
            m_endTimeShow = null;
            m_herodatas = null;
        }

        public int SurplusCout
        {
            get
            {
                return m_SurplusCount;
            }
        }
        /// <summary>
        /// 是否是免费的
        /// </summary>
        public bool IsFree
        {
            get
            {
                return m_isFree;
            }
        }
        /// <summary>
        /// 个人积分
        /// </summary>
        public int MyScore
        {
            get
            {
                return m_score;
            }
        }
        /// <summary>
        /// 个人排名
        /// </summary>
        public int MyRank
        {
            get
            {
                return m_rank;
            }
        }
        public int ShowHeroId
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// 开放英雄展示数据
        /// </summary>
        public List<SimpleHeroShowData> HeroData
        {
            get
            {
                return m_herodatas;
            }
        }
        /// <summary>
        /// 排名奖励
        /// </summary>
        public List<LimitHeroRankReward> RankRewards
        {
            get
            {
                return m_rankRewards;
            }
        }

        /// <summary>
        /// 积分排名
        /// </summary>
        public List<LimitHeroScoreRank> ScoreRank
        {
            get
            {
                return m_rankscores;
            }
        }

        /// <summary>
        /// 积分宝箱
        /// </summary>
        public List<LimitHeroScoreBox> ScoreBox
        {
            get
            {
                return m_scoreBox;
            }
        }
        /// <summary>
        /// 结束时间 day-time
        /// </summary>
        public EndTimeShow EndTimeShowInfo
        {
            get
            {
                // Splits the time left into whole days and leftover seconds, after clamping a
                // passed end to zero. For example, with 90,061,000 ms left, day = 90,061,000 /
                // 86,400,000 = 1, the remainder is 3,661,000 ms, and 3661 seconds go to
                // DivisionTimeDescFormat.
                long Oneday = 3600 * 24 * 1000L;
                long NowUtc = ServerTimerTool.ServerUtcNow;
                long dTime = m_activeTime - NowUtc;
                if (dTime <= 0)
                {
                    dTime = 0;
                }
                // Writes into the shared m_endTimeShow, which exists only after the info reply has
                // been handled. Every read overwrites that same object.
                m_endTimeShow.day = (int)(dTime / Oneday);

                int remainder = (int)(dTime % (Oneday)) / 1000;
                m_endTimeShow.time = UI.UICommon.DivisionTimeDescFormat(remainder, ":");
                return m_endTimeShow;
            }
        }
      /// <summary>
        /// 活动结束时间
      /// </summary>
        public string EndTimeDecs
        {
            get
            {
                long NowUtc = ServerTimerTool.ServerUtcNow;
                long dTime = m_activeTime - NowUtc;
                // Unlike EndTimeShowInfo, the whole time left goes to the formatter as seconds,
                // without splitting off days.
                int remainder = (int)(dTime / 1000);
                string decs = UI.UICommon.DivisionTimeDescFormat(remainder, ":");
                return decs;
            }
        }

        /// <summary>
        /// 活动是否开放
        /// </summary>
        public bool IsActiveOpen
        {
            get
            {
                // The event counts as open only when the lottery module is unlocked and now falls
                // in the half-open window [start, end). For example, with start 1000 and end 5000
                // ms, now = 1000 is open and now = 5000 is closed.
                if (ModuleManager.Instance.IsUnlock(DictModuleEnum.LOTTERY) == false)
                {
                    return false;
                }
                long nowUtc = ServerTimerTool.ServerUtcNow;
                long dTime = m_activeTime - nowUtc;
                if (nowUtc >= m_activeStartTime && dTime > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 活动是否开放 或者需要肯定提示 弹窗 目前全部在此尝试弹窗
        /// </summary>
        public bool IsActiveOpenAttention
        {
            get
            {
                // Uses the same window test as IsActiveOpen, but shows the noactive popup when the
                // module check passes and now lies outside the window, so any such read opens a
                // message box. If the module check fails, this getter returns false without that
                // popup.
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.LOTTERY) == false)
                {
                    return false;
                }
                long nowUtc = ServerTimerTool.ServerUtcNow;
                long dTime = m_activeTime - nowUtc;
                if (dTime <= 0 ||nowUtc < m_activeStartTime)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                }
                if (dTime > 0 &&  !(nowUtc < m_activeStartTime))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 抽卡一次花费
        /// </summary>
        public int LotteryOneRuby
        {
            get { return m_oneRuby; }
        }

        /// <summary>
        /// 抽卡十次花费
        /// </summary>
        public int LotteryTenRuby
        {
            get { return m_tenRuby; }
        }

        /// <summary>
        /// 刷新积分规则
        /// </summary>
        public string RefreshEndTimeDecs
        {
            // Inserts the LimitHeroFreeTime config value, read as an integer, into the localized
            // refreshTime text.
            get { return string.Format(LanguageManager.Instance.GetText("limitHero", "refreshTime"), ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.LimitHeroFreeTime)); }
        }
        #region service
        public void GetlimitHeroAllInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendLimitHeroAllInfo(netCustom);
        }

        public void RefreshLimitRank(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendRefreshRank(netCustom);
        }

        /// <summary>
        /// time becomes the packet's times field. The free flag is cleared later based on the
        /// reply's item count, not on this value.
        /// </summary>
        public void LotteryLimitRank(int time, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendLottery(time, netCustom);
        }

        public void OpenLimitHeroScoreBox(int score, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendOpenScoreBox(score, netCustom);
        }

        /// <summary>
        ///  初始化排行榜积分数据
        /// </summary>
        void InitRankInfo(List<PB.LimitHeroScoreRank> ranks, int myscore, int myrank)
        {
            // A null list also skips the score and rank assignments below, leaving the ranking,
            // MyScore and MyRank unchanged.
            if (ranks == null)
            {
                return;
            }
            m_rankscores = new List<LimitHeroScoreRank>();
            for (int i = 0, iMax = ranks.Count; i < iMax; i++)
            {
                PB.LimitHeroScoreRank ps = ranks[i];
                LimitHeroScoreRank ls = new LimitHeroScoreRank();
                ls.rank = ps.rank;
                ls.name = ps.name;
                ls.score = ps.score;
                m_rankscores.Add(ls);
            }
            // Entries are ordered by rank with UITools.SortFromSmallToBig, so the list order does
            // not depend on the order the server sent.
            m_rankscores.Sort((r1, r2) =>
            {
                return UITools.SortFromSmallToBig(r1.rank, r2.rank);
            });
            m_score = myscore;
            m_rank = myrank;
        }

        /// <summary>
        ///  开宝箱处理
        /// </summary>
        void UpDateBoxData(int score)
        {
            if (m_scoreBox != null)
            {
                for (int i = 0, iMax = m_scoreBox.Count; i < iMax; i++)
                {
                    LimitHeroScoreBox sd = m_scoreBox[i];
                    // The opened box is found by its threshold score. Every box with that score
                    // goes to stage 3, and the tip is recomputed afterwards.
                    if (sd.score == score)
                    {
                        sd.stage = 3;
                    }
                }
                UpdateRedTipState();
            }
        }

        /// <summary>
        ///  抽卡处理
        /// </summary>
        void UpDateAllBoxData()
        {
            if (m_scoreBox != null)
            {
                for (int i = 0, iMax = m_scoreBox.Count; i < iMax; i++)
                {
                    LimitHeroScoreBox sd = m_scoreBox[i];
                    // Promotes stage-1 boxes whose threshold m_score has now reached. For example,
                    // with m_score 150 and stage-1 boxes at 100 and 200, the 100 box becomes stage
                    // 2 and the 200 box stays at 1. Boxes at stage 2 or 3 are never touched.
                    if (sd.stage == 1 && m_score >= sd.score)
                    {
                        sd.stage = 2;
                    }
                }
                UpdateRedTipState();
            }
        }

        public void UpDateActiveTime(long start, long end)
        {
            m_activeStartTime = start;
            m_activeTime = end;
        }
        /// <summary>
        /// 切换tip状态 整个模块ICon的状态
        /// </summary>
        void UpdateRedTipState()
        {
            // The tip is shown when any box is at stage 2 or a free draw is available. If there is
            // no box list, only IsFree decides.
            bool istips = false;
            if (m_scoreBox != null)
            {
                for (int i = 0, iMax = m_scoreBox.Count; i < iMax; i++)
                {
                    LimitHeroScoreBox sd = m_scoreBox[i];
                    if (sd.stage == 2)
                    {
                        istips = true;
                        break;
                    }
                }
            }
            if (istips || IsFree)
            {
                TipRedManager.Instance.SetXianshiHeroActivityState(TipRedState.Show);
            }
            else
            {
                TipRedManager.Instance.SetXianshiHeroActivityState(TipRedState.Hide);

            }
        }
        /// <summary>
        /// 开放数据
        /// </summary>
        void UpdataSimpleHeroData(List<LimitheroSimpleData> herodatas)
        {
            // Rebuilds the list from scratch on each call. herodatas must be non-null, because its
            // Count is read directly.
            m_herodatas = new List<SimpleHeroShowData>();
            for (int i = 0, iMax = herodatas.Count; i < iMax; i++)
            {
                LimitheroSimpleData ps = herodatas[i];
                SimpleHeroShowData data = new SimpleHeroShowData();
                data.heroid = ps.heroid;
                data.star = ps.star;
                m_herodatas.Add(data);
            }
        }
        /// <summary>
        /// 发送限时活动主面板信息
        /// </summary>
        void SendLimitHeroAllInfo(NetCustom customData)
        {
            CSGetLimitHeroInfo sPacket = new CSGetLimitHeroInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetLimitHeroInfo, sPacket, OnSendLimitHeroAllInfo, customData);
        }

        void OnSendLimitHeroAllInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetLimitHeroInfo scdata = (SCGetLimitHeroInfo)receiveData.GetPacketBody(OpDefine.SCGetLimitHeroInfo);
                // The info reply replaces each list rather than merging into it, so entries from
                // an earlier load do not survive.
                m_rankRewards = new List<LimitHeroRankReward>();
                m_oneRuby = scdata.oneCost;
                m_tenRuby = scdata.tenCost;

                //排行奖励
                foreach (PB.LimitHeroRankReward item in scdata.rankReward)
                {
                    LimitHeroRankReward rewardLlimitHero = new LimitHeroRankReward();
                    rewardLlimitHero.startRank = item.begin;
                    rewardLlimitHero.endRank = item.end;
                    rewardLlimitHero.lowPoint = item.lowPoint;
                    // A rank band whose reward list is null or empty is dropped entirely, and only
                    // the first item of a band is kept as its reward.
                    if (item.singleObject != null && item.singleObject.Count > 0)
                    {
                        SingleObject reward = item.singleObject[0];
                        rewardLlimitHero.reward = new Reward(reward);
                        m_rankRewards.Add(rewardLlimitHero);
                    }
                }
                // Bands are ordered by startRank.
                m_rankRewards.Sort((r1, r2) =>
                { return UITools.SortFromSmallToBig(r1.startRank, r2.startRank); });

                //积分排行
                InitRankInfo(scdata.scoreRank, scdata.score, scdata.rank);

                //英雄列表
                UpdataSimpleHeroData(scdata.herodata);
                //宝箱
                m_scoreBox = new List<LimitHeroScoreBox>();
                foreach (PB.LimitHeroScoreBox item in scdata.scoreBox)
                {
                    LimitHeroScoreBox scoreBox = new LimitHeroScoreBox();
                    scoreBox.score = item.score;
                    scoreBox.stage = item.status;
                    // Each box keeps all of its reward items, unlike rank bands, which keep only
                    // one.
                    scoreBox.reward = new List<Reward>();
                    foreach (SingleObject sg in item.singleObject)
                    {
                        Reward reward = new Reward(sg);
                        scoreBox.reward.Add(reward);
                    }
                    m_scoreBox.Add(scoreBox);
                }
                m_scoreBox.Sort((b1, b2) =>
                { return UITools.SortFromSmallToBig(b1.score, b2.score); });
                UpdateRedTipState();
                m_activeTime = scdata.endTime;
                m_activeStartTime = scdata.limitHeroStartTime;
                m_isFree = scdata.free;
                m_endTimeShow = new EndTimeShow();
                // 86,400,000 ms per day. This seeds m_endTimeShow with the same day and seconds
                // split that EndTimeShowInfo recomputes on every read.
                long Oneday = 3600 * 24 * 1000;
                long NowUtc = ServerTimerTool.ServerUtcNow;
                long dTime = m_activeTime - NowUtc;
                m_endTimeShow.day = (int)(dTime / Oneday);

                int remainder = (int)(dTime % (Oneday)) / 1000;
                m_endTimeShow.time = UI.UICommon.DivisionTimeDescFormat(remainder, ":");

                m_SurplusCount = scdata.rubyLeftMustCounts;
                if (cd.customDelegate != null)
                {
                    ((LogicDelegate)cd.customDelegate)(0, null, cd.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }
        /// <summary>
        /// 刷新排行消耗
        /// </summary>
        void SendRefreshRank(NetCustom customData)
        {
            CSRefreshLimitInfo sPacket = new CSRefreshLimitInfo();
            NetManager.Instance.SendHttp(OpDefine.CSRefreshLimitInfo, sPacket, OnSendRefreshRank, customData);
        }

        void OnSendRefreshRank(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCRefreshLimitInfo scdata = (SCRefreshLimitInfo)receiveData.GetPacketBody(OpDefine.SCRefreshLimitInfo);
                //积分排行
                InitRankInfo(scdata.scoreRank, scdata.score, scdata.rank);
                if (cd.customDelegate != null)
                {
                    ((LogicDelegate)cd.customDelegate)(0, null, cd.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        /// <summary>
        /// 发送抽取信息
        /// </summary>
        void SendLottery(int times, NetCustom customData)
        {
            CSLimitHeroLottery sPacket = new CSLimitHeroLottery();
            sPacket.times = times;
            NetManager.Instance.SendHttp(OpDefine.CSLimitHeroLottery, sPacket, OnSendLottery, customData);
        }

        void OnSendLottery(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCLimitHeroLottery scdata = (SCLimitHeroLottery)receiveData.GetPacketBody(OpDefine.SCLimitHeroLottery);
                List<Reward> rewards = new List<Reward>();
                foreach (SingleObject sg in scdata.items)
                {
                    if (sg.classId == (int)DictClassEnum.Hero)
                    {
                        HeroManager.Instance.UpdateSingleObject(sg);
                    }
                    Reward reward = new Reward(sg);
                    rewards.Add(reward);
                }
                // InitRankInfo must run before UpDateAllBoxData, because box promotion compares
                // thresholds with the m_score that this call stores.
                InitRankInfo(scdata.scoreRank, scdata.score, scdata.rank);
                UpDateAllBoxData();
                // A one-item result while a free draw is available clears the free flag locally;
                // no fresh free state is read from the reply.
                if (m_isFree && scdata.items.Count == 1)
                {
                    m_isFree = false;
                }
                m_SurplusCount = scdata.rubyLeftMustCounts;
                if (cd.customDelegate != null)
                {
                    ((LogicDelegate)cd.customDelegate)(0, rewards, cd.customObj);
                }

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        /// <summary>
        /// 发送开宝箱
        /// </summary>
        void SendOpenScoreBox(int score, NetCustom customData)
        {
            CSOpenLimitHeroBox sPacket = new CSOpenLimitHeroBox();
            sPacket.score = score;
            NetManager.Instance.SendHttp(OpDefine.CSOpenLimitHeroBox, sPacket, OnSendOpenScoreBox, customData);
        }

        void OnSendOpenScoreBox(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenLimitHeroBox scdata = (SCOpenLimitHeroBox)receiveData.GetPacketBody(OpDefine.SCOpenLimitHeroBox);
                List<Reward> rewards = new List<Reward>();
                foreach (SingleObject sg in scdata.items)
                {
                    if (sg.classId == (int)DictClassEnum.Hero)
                    {
                        HeroManager.Instance.UpdateSingleObject(sg);
                    }
                    Reward reward = new Reward(sg);
                    rewards.Add(reward);
                }
                // The box to mark as opened is chosen by the score echoed in the reply (boxscroe),
                // not by the score that was sent.
                UpDateBoxData(scdata.boxscroe);
                if (cd.customDelegate != null)
                {
                    ((LogicDelegate)cd.customDelegate)(0, rewards, cd.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }
        #endregion
    }
    /// <summary>
    /// One rank band from startRank to endRank with a single reward; lowPoint is copied from the
    /// reply unchanged.
    /// </summary>
    public class LimitHeroRankReward
    {
        public int startRank;
        public int endRank;
        public Reward reward;
        public int lowPoint;
    }
    public class LimitHeroScoreRank
    {
        public int rank;
        public string name;
        public int score;
    }

    /// <summary>
    /// stage starts as the server's status value and is moved from 1 to 2 and from there to 3 by
    /// the manager's box updates.
    /// </summary>
    public class LimitHeroScoreBox
    {
        public int score;
        public List<Reward> reward;
        public int stage;
    }

    /// <summary>
    /// day holds whole days left, and time holds the formatted remainder below one day.
    /// </summary>
    public class EndTimeShow
    {
        public int day;
        public string time;
    }

    /// <summary>
    /// 英雄简易数据结构
    /// </summary>
    public class SimpleHeroShowData
    {
        public int heroid;
        public int star;
    }
}
