/*
 * Holds client-side snapshots of each play mode's challenge counts and red-dot states, built from
 * server messages. The base class stores the left and total use counts, a module id and two
 * red-dot states: a general one and a reward one. It also checks through ModuleManager whether
 * that module is unlocked. Each subclass constructor copies the fields it needs from its server
 * info, sets its fixed module id, and then calls its own UpdateTipRedState. moduleid therefore has
 * to be assigned before that call, or the unlock check runs with the default id 0. Callers read
 * the states through the getters and may call UpdateTipRedState again after data changes.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB; 


namespace CysaVel
{
    public class PlayMethodUseInfo
    {
        public int leftUseCount; //剩余挑战次数
        public int totleUseCount; //总挑战次数
        public int moduleid;
        /// <summary>
        /// Both states start as Hide and change only through the setters below. A branch that
        /// returns early in a subclass leaves the other state as it was.
        /// </summary>
        protected TipRedState m_tipRed_state = TipRedState.Hide;
        protected TipRedState m_tipRedReward_state = TipRedState.Hide;

        /// <summary>
        /// Copies only the two counts; moduleid and the red-dot states are left to the caller.
        /// </summary>
        public void InitUseData(PlayMethodBaseInfo  d)
        {
            leftUseCount = d.leftUseCount;
            totleUseCount = d.totleUseCount;
        }

        public bool IsHaveCount()
        {//是否还有挑战次数
            // A count of zero and a negative count both mean no challenges remain.
            return leftUseCount > 0;
        }

        public bool IsModuleUnlcok()
        {//模块是否解锁
            // Casts the stored int straight to the module enum and asks ModuleManager; a subclass
            // that never set moduleid checks id 0.
            DictModuleEnum id = (DictModuleEnum)moduleid;
            return ModuleManager.Instance.IsUnlock(id);
        }


        #region 红点
        public TipRedState GetTipRedState()
        {
            return m_tipRed_state;
        }

        public void SetTipRedState(TipRedState state)
        {
            m_tipRed_state = state;
        }

        public TipRedState GetTipRedRewardState()
        {
            return m_tipRedReward_state;
        }

        public void SetTipRedRewardState(TipRedState state)
        {
            m_tipRedReward_state = state;
        }

        /// <summary>
        /// The base version does nothing, so the states stay as last set; each subclass overrides
        /// it with its own rules.
        /// </summary>
        public  virtual void UpdateTipRedState()
        {
           
        }

        #endregion
    }

    //竞技场
    public class PlayMethodArenaSimpleInfo : PlayMethodUseInfo
    {
        private bool m_isCanBuy;
        private bool m_isCanGetDayPointReward;
        private bool m_isCanGetRankReward;

        /// <summary>
        /// Copies the purchase and reward flags first, because UpdateTipRedState at the end reads
        /// them together with the counts and the module id.
        /// </summary>
        public PlayMethodArenaSimpleInfo(PlayMethodArenaInfo d)
        {
            m_isCanBuy = d.isCanBuy;
            m_isCanGetDayPointReward = d.isCanGetDayPointReward;
            m_isCanGetRankReward = d.isCanGetTopReward;

            InitUseData(d.usedata);
            moduleid = 202;

            UpdateTipRedState();
        }

        public bool IsCanBuy
        {
            get { return m_isCanBuy; }
        }

        public bool IsCanGetDayPointReward
        {
            get { return m_isCanGetDayPointReward; }
        }

        public bool IsCanGetRankReward
        {
            get { return m_isCanGetRankReward; }
        }

        /// <summary>
        /// Checks in priority order. A locked module hides the general dot; a claimable daily-point
        /// or rank reward shows the reward dot; remaining challenges show the general dot; both are
        /// hidden only when none of these apply. Each early return touches one state only. For
        /// example, a locked module leaves the reward dot unchanged, and a claimable reward leaves
        /// the general dot as it was.
        /// </summary>
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {
             
                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsCanGetDayPointReward)
            {
                SetTipRedRewardState(TipRedState.Show);
                return;
            }

            if (IsCanGetRankReward)
            {
                SetTipRedRewardState(TipRedState.Show);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedRewardState(TipRedState.Hide);
            SetTipRedState(TipRedState.Hide);
            
        }

    }


    //破阵 协闯
    public class PlayMethodConvoyimpleInfo : PlayMethodUseInfo
    {
        /// <summary>
        /// End time of the king skill, compared directly against ServerTimerTool.ServerUtcNow, so
        /// both must use the same unit.
        /// </summary>
        private long m_kingSkillTimeEnd;

        public PlayMethodConvoyimpleInfo(PlayMethodConvoyInfo d)
        {
            m_kingSkillTimeEnd = d.kingSkillTime;

            InitUseData(d.usedata);
            moduleid = 201;

            UpdateTipRedState();
        }

        /// <summary>
        /// True once the end time is reached or passed; a difference of exactly zero counts as
        /// ended.
        /// </summary>
        public bool IskingSkillTimeEnd
        {
            get
            {
                long dtServerNow = ServerTimerTool.ServerUtcNow;
                long ticks = m_kingSkillTimeEnd - dtServerNow;
                return ticks <= 0;
            }
        }

        public string KingSkillDecs
        {
            get
            {
                long dtServerNow = ServerTimerTool.ServerUtcNow;
                long ticks = m_kingSkillTimeEnd - dtServerNow;
                // Divides the remaining difference by 1000 and truncates it to int before
                // formatting, e.g. 90500 becomes 90. After the end time the value goes negative
                // and is passed on as is.
                return UICommon.DivisionTimeDescFormat_Minute((int)(ticks / 1000), ":");
            }
        }

        /// <summary>
        /// Same rule as the other count-based modes: locked hides, remaining challenges show,
        /// otherwise hide. The reward dot is never touched.
        /// </summary>
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }
    }


    //讨伐
    public class PlayMethodDestroyEnemySimpleInfo : PlayMethodUseInfo
    {
        private PlayMethodUseInfo m_useData;

        public PlayMethodDestroyEnemySimpleInfo(PlayMethodDestroyEnemyInfo d)
        {
            InitUseData(d.usedata);
            moduleid = 203;
            UpdateTipRedState();
        }


        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }
    }

    //异界来犯
    public class PlayMethodBREAKTHROUGHSimpleInfo : PlayMethodUseInfo
    {
        private bool m_isBattle;
        private bool m_isCanGetPointReward;

        /// <summary>
        /// Does not call InitUseData, so leftUseCount stays 0 and IsHaveCount is never true. The
        /// red dots here depend only on the battle and reward flags.
        /// </summary>
        public PlayMethodBREAKTHROUGHSimpleInfo(PlayMethodBREAKTHROUGHInfo d)
        {
            m_isBattle = d.isBattle;
            m_isCanGetPointReward = d.isCanGetPointReward;

            moduleid = 208;

            UpdateTipRedState();
        }

        public bool IsBattle
        {
            get { return m_isBattle; }
        }

        public bool IsCanGetPointReward
        {
            get { return m_isCanGetPointReward; }
        }

        /// <summary>
        /// Order: a locked module hides the general dot; a claimable point reward shows the reward
        /// dot; not yet in battle shows the general dot; otherwise the general dot is hidden. This
        /// method never sets the reward dot to Hide.
        /// </summary>
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsCanGetPointReward)
            {
                SetTipRedRewardState(TipRedState.Show);
                return;
            }
            if (!IsBattle)
            {
                SetTipRedState(TipRedState.Show);
                return;
            }
            SetTipRedState(TipRedState.Hide);
        }

        //手动更新IsCanGetPointReward
        public void UpdateIsCanGetPointReward(bool isCanGet)
        {
            // Only stores the flag; call UpdateTipRedState afterwards for the red dots to reflect
            // it.
            m_isCanGetPointReward = isCanGet;
        }

    }


    //组队副本
    public class PlayMethodTeamCopySimpleInfo : PlayMethodUseInfo
    {
        private bool m_isCanBuy;

        public PlayMethodTeamCopySimpleInfo(PlayMethodTeamCopyInfo d)
        {
           
            // Counts are copied before UpdateTipRedState runs; the buy flag is exposed but does
            // not affect the red dot.
            InitUseData(d.usedata);
            m_isCanBuy = d.isCanBuy;
            moduleid = 210;
            UpdateTipRedState();
        }

        public bool IsCanBuy
        {
            get { return m_isCanBuy; }
        }

        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }
    }

    //铁血试练
    public class PlayMethodStateWarSimpleInfo : PlayMethodUseInfo
    {
        public PlayMethodStateWarSimpleInfo(PlayMethodBloodBattle d)
        {
            InitUseData(d.usedata);
            moduleid = 204;
            UpdateTipRedState();
        }
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }

    }

    //衙门任务
    public class PlayMethodCirculationTaskSimpleInfo : PlayMethodUseInfo
    {
        public PlayMethodCirculationTaskSimpleInfo(PlayMethodCirculationTaskInfo d)
        {
            // A null message leaves counts at 0, moduleid at 0 and both red dots at their initial
            // Hide, since the constructor returns before any of them is set.
            if (d == null)
                return;
            InitUseData(d.usedata); //衙门与其他不一样 任务次数一样 这里只是复制了使用次数而已
            moduleid = 212;
            UpdateTipRedState();
        }
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {
                SetTipRedState(TipRedState.Hide);
                return;
            }

            if (IsHaveCount())
            {
                SetTipRedState(TipRedState.Show);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }

    }

    //通宝
    public class PlayMethodDragonTreasureSimpleInfo : PlayMethodUseInfo
    {
        string m_timeDesc = string.Empty;
        private List<Reward> m_reward = new List<Reward>();

        public PlayMethodDragonTreasureSimpleInfo(PlayMethodDragonTreasureInfo d)
        {
            // With a null message the reward list stays empty and the time text stays empty.
            if (d == null)
                return;
            moduleid = 40005;

            m_reward.Clear();
            m_timeDesc = d.openTime;
            // Converts each server item into a Reward, keeping the server's order.
            foreach (SelectedItem sItem in d.rewards)
            {
                Reward r = new Reward(sItem.classId, sItem.objId, sItem.number);
                m_reward.Add(r);
            }
 
            UpdateTipRedState();
        }

        public string TimeDesc
        {
            get { return m_timeDesc; }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller show up in this object.
        /// </summary>
        public List<Reward> Rewards
        {
            get { return m_reward; }
        }
 
        /// <summary>
        /// Both branches end with Hide, so this entry never shows the general dot, and the reward
        /// dot is never touched.
        /// </summary>
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {
                SetTipRedState(TipRedState.Hide);
                return;
            }
            SetTipRedState(TipRedState.Hide);
        }

    }

    //跨服擂台
    public class PlayMethodKuafuRegionSimpleInfo : PlayMethodUseInfo
    {

        string m_timeDesc = string.Empty;
        private List<Reward> m_reward = new List<Reward>();

        /// <summary>
        /// Reads the same PlayMethodKuafuBattleInfo fields as the global variant below; only the
        /// module id differs.
        /// </summary>
        public PlayMethodKuafuRegionSimpleInfo(PlayMethodKuafuBattleInfo d)
        {
            if (d == null)
                return;
            moduleid = 50001;
            m_reward.Clear();
            m_timeDesc = d.openTime;
            foreach (SelectedItem sItem in d.rewards)
            {
                Reward r = new Reward(sItem.classId, sItem.objId, sItem.number);
                m_reward.Add(r);
            }
           

            UpdateTipRedState();
        }

        public string TimeDesc
        {
            get { return m_timeDesc; }
        }

        public List<Reward> Rewards
        {
            get { return m_reward; }
        }
        

        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }

    }

    //跨服战绩
    public class PlayMethodKuafuGlobalSimpleInfo : PlayMethodUseInfo
    {


        string m_timeDesc = string.Empty;
        private List<Reward> m_reward = new List<Reward>();

        public PlayMethodKuafuGlobalSimpleInfo(PlayMethodKuafuBattleInfo d)
        {
            if (d == null)
                return;
            moduleid = 50002;

            m_reward.Clear();
            m_timeDesc = d.openTime;
            foreach (SelectedItem sItem in d.rewards)
            {
                Reward r = new Reward(sItem.classId, sItem.objId, sItem.number);
                m_reward.Add(r);
            }
          

            UpdateTipRedState();
        }

        public string TimeDesc
        {
            get { return m_timeDesc; }
        }

        public List<Reward> Rewards
        {
            get { return m_reward; }
        }


        /// <summary>
        /// As with the other time-window modes, the general dot always ends as Hide.
        /// </summary>
        public override void UpdateTipRedState()
        {
            if (!IsModuleUnlcok())
            {

                SetTipRedState(TipRedState.Hide);
                return;
            }

            SetTipRedState(TipRedState.Hide);
        }
    }

}
