/*
 * Caches one team's summary for display, filled by one of two Init overloads that each set only
 * part of the fields. The public-listing overload copies id, purpose, level requirement and member
 * counts from SceneTeamInfo. The invite overload copies id, purpose, invite time and the leader's
 * level and nickname from PlayerSimpleInfo. Fields an overload does not touch keep whatever they
 * held before, which is null or zero on a new object, so readers should know which overload filled
 * it.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 副本组队信息（主要用于界面缓存显示）
    /// </summary>
    public class ClientSceneTeamInfo
    {
        private string m_teamId;                // 队伍Id
        private int m_purpose;                  // 队伍目的
        private int m_limitLevel;               // 进入等级要求
        private int m_currentNum;               // 当前人数
        private int m_maxNum;                   // 最大人数
        /// <summary>
        /// Set only by the invite overload; stays 0 for teams filled from the public listing.
        /// </summary>
        private long m_inviteTime;              // 邀请时间
        private string m_leaderName;            // 队长名字
        private int m_leaderLv;                 // 队长等级
        // //////////////////////////////////////////////////////////////////////////
        // 属性
        // //////////////////////////////////////////////////////////////////////////
        public string TeamId { get{ return m_teamId;}}
        public int Purpose { get{ return m_purpose;}}
        public int LimitLevel { get{ return m_limitLevel; } }
        public int CurrentNum { get{ return m_currentNum;}}
        public int MaxNum { get { return m_maxNum; } }
        public long InviteTime { get{ return m_inviteTime;}}
        public string LeaderName { get{ return m_leaderName;}}
        public int LeaderLevel { get{ return m_leaderLv;}}
        // //////////////////////////////////////////////////////////////////////////
        // 构造
        // //////////////////////////////////////////////////////////////////////////
        public ClientSceneTeamInfo()
        {

        }

        // 公开组队信息
        public void Init(CysaVel.PB.SceneTeamInfo data)
        {
            // Invite time and leader fields are left unchanged here.
            m_teamId = data.teamId;
            m_limitLevel = data.limitLevel;
            m_maxNum = data.maxNum;
            m_currentNum = data.currentNum;
            m_purpose = data.purpose;
        }

        /// <summary>
        /// Leaves LimitLevel, CurrentNum and MaxNum untouched, so on a new object they read as 0.
        /// </summary>
        public void Init(string teamid, int purpose, long time, CysaVel.PB.PlayerSimpleInfo player)
        {
            m_teamId = teamid;
            m_purpose = purpose;
            m_inviteTime = time;
            m_leaderLv = player.level;
            m_leaderName = player.nickName;
        }
    }
}
