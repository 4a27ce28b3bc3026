/*
 * Client copy of one dungeon team member, built from SceneTeamMemberInfo by Init. Identity, level,
 * online and leader flags, key, union and equips are read-only after Init. HP, answer, follow,
 * reward counts and trust mode have setters, so later updates can change them without another
 * Init. Init also turns the hero's equip id list into a map from part slot to equip id by looking
 * each id up in the part-unit table.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 副本组队成员信息
    /// </summary>
    public class ClientSceneTeamMemberInfo
    {
        // 玩家Id
        private long m_playerId;
        // 玩家名字
        private string m_playerName;
        // 头像（队长头像)
        private int m_leaderHeroId;
        // 等级
        private int m_playerLevel;
        // vip等级
        private int m_playerVipLv;
        // 当前血量
        private double m_playerCurHp;
        // 最大血量
        private double m_playerMaxHp;
        // 是否在线
        private bool m_isOnline;
        // 是否是队伍领袖
        private bool m_isLeader;
        // 答题状态
        private int m_answerStatus;
        // 追随状态
        private int m_followStatus;
        // 剩余奖励分配数量
        private int m_leftRewardCount;
        // 总奖励分配数量
        private int m_totalRewardCount;
        // 代挂模式
        private int m_trustMode;
        // 是否持有关卡钥匙
        private bool m_isHaveKey;
        // 装备列表
        private Dictionary<int, int> m_equips;
        // 关联的帮派Id
        private long m_unionId;
        // //////////////////////////////////////////////////////////
        // 属性
        // //////////////////////////////////////////////////////////
        public long PlayerId { get { return m_playerId; } }
        public string PlayerName { get { return m_playerName; } }
        public int LeaderHeroId { get { return m_leaderHeroId; } }
        public int Level { get { return m_playerLevel; } }
        public int Vip { get { return m_playerVipLv; } }
        /// <summary>
        /// Settable so HP changes can be applied to the cached member; Init overwrites any value
        /// set here.
        /// </summary>
        public double CurrentHp { get { return m_playerCurHp; } set { m_playerCurHp = value; } }
        public double MaxHp { get { return m_playerMaxHp; } set { m_playerMaxHp = value; } }
        public bool IsOnline { get { return m_isOnline; } }
        public bool IsLeader { get { return m_isLeader; } }
        public int AnswerStatus { get { return m_answerStatus; } set { m_answerStatus = value; } }
        public int FollowStatus { get { return m_followStatus; } set { m_followStatus = value; } }
        public int LeftRewardCount { get { return m_leftRewardCount; } set { m_leftRewardCount = value; } }
        public int TotalRewardCount { get { return m_totalRewardCount; } set { m_totalRewardCount = value; } }
        public int TrustMode { get { return m_trustMode; } set { m_trustMode = value;  } }
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by callers alter this member's
        /// data; it is null until Init runs.
        /// </summary>
        public Dictionary<int, int> Equips { get { return m_equips; } }
        public long UnionId { get { return m_unionId; } }
        public bool IsHaveKey { get { return m_isHaveKey; } }

        // 初始化数据
        public void Init(CysaVel.PB.SceneTeamMemberInfo data)
        {
            m_playerId = data.playerId;
            m_playerName = data.playerName;
            m_leaderHeroId = data.avatar;
            m_playerLevel = data.level;
            m_playerVipLv = data.vipLevel;
            m_playerCurHp = data.currentHp;
            m_playerMaxHp = data.maxHp;
            m_isOnline = data.isOnline;
            m_isLeader = data.isLeader;
            m_followStatus = data.followState;
            m_leftRewardCount = data.rewardLeftCount;
            m_totalRewardCount = data.rewardTotalCount;
            m_trustMode = data.hostMode;
            // The packet sends the key flag as an integer; only the value 1 gives true, and 0, 2
            // or -1 all give false.
            m_isHaveKey = data.isHaveKey == 1 ? true : false;

            // A new map on each Init, so re-initialising replaces the previous equips rather than
            // merging with them.
            m_equips = new Dictionary<int, int>();
            foreach (int equipid in data.heroEquips)
            {
                // Equip ids with no part-unit model are dropped without notice.
                DictPartUnit.Model model = DictDataManager.Instance.dictPartUnit.GetModel(equipid);
                if (model != null)
                {
                    // Keyed by part slot; Dictionary.Add throws ArgumentException on a repeated
                    // partId, so Init fails on a list with two equips resolving to the same slot.
                    m_equips.Add(model.partId, equipid);
                }
            }

            // The answer status is not in the packet; each Init resets it to -1, and only the
            // AnswerStatus setter changes it afterwards.
            m_answerStatus = -1;
            m_unionId = data.unionId;
        }
    }
}
