/*
 * Snapshot of the activity's main page data, filled from an SCGetDragonTreasureInfo message by
 * Init and read through public fields. Init overwrites every scalar and clears, then refills, the
 * reward list and the role-to-hero team map, so one object can be reused across refreshes. Release
 * clears only the rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    public class DragonTreasureOpenInfo
    {
        public bool m_isSigned = false;                  // 是否报名
        public bool m_canEnter = false;                  // 是否属于该活动中的服务器

        public int m_signPopulation = 0;                // 报名人数
        public int m_fieldCount = 0;                    // 参与活动人数 / 2
        public int m_myFieldIndex = 0;                  // 阵营

        public int m_curPopulation = 0;                 // 当前排队人数
        public int m_limitPopulation = 0;               // 限制排队人数

        public string m_serverDesc;                     // 服信息
        public string m_activityTime;                   // 排队时间

        // 奖励
        public List<Reward> m_rewards = new List<CysaVel.Reward>();   // 奖励列表

        // 阵容信息
        public Dictionary<int, int> m_teamInfo = new Dictionary<int, int>();   // 阵容信息

        #region 基础方法
        public DragonTreasureOpenInfo()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="msg"></param>
        public void Init(SCGetDragonTreasureInfo msg)
        {
            // Flags are true only when the message value is exactly 1; 0 or any other number gives
            // false.
            m_isSigned = msg.isSigned == 1;
            m_canEnter = msg.canEnter == 1;

            m_signPopulation = msg.signPopulation;
            m_fieldCount = msg.fieldCount;
            m_myFieldIndex = msg.myFieldIndex;

            m_curPopulation = msg.curPopulation;
            m_limitPopulation = msg.limitPopulation;

            m_serverDesc = msg.activityServers;
            m_activityTime = msg.activityTime;

            // 奖励
            m_rewards.Clear();
            var enumer = msg.activityRewards.GetEnumerator();
            while (enumer.MoveNext())
            {
                var item = enumer.Current;

                // Each reward entry becomes one Reward built from its classId, objId and number.
                Reward tempItem = new Reward(item.classId, item.objId, item.number);
                m_rewards.Add(tempItem);
            }

            // 阵容
            m_teamInfo.Clear();
            var enumer2 = msg.heroList.GetEnumerator();
            while (enumer2.MoveNext())
            {
                var item = enumer2.Current;

                // Keyed by roleType. A roleType repeated in one message makes Dictionary.Add throw
                // ArgumentException, leaving the team partly filled.
                m_teamInfo.Add(item.roleType, item.heroId);
            }
        }

        public void Release()
        {
            m_rewards.Clear();
        }
        #endregion
    }
}
