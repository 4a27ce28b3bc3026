/*
 * Copies the player's championship schedule summary out of a server message into settable
 * properties for display: start time, the list of fights, win and loss counts, points, elimination
 * flag and rank. With a null message it logs an error, and every property keeps its default of
 * zero, false or a null list.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 等待显示的赛程信息
    /// </summary>
    public class MyScheduleData
    {
        public MyScheduleData(SCSelfChampionsSaiCheng msg)
        {
            if (msg != null)
            {
                startTime = msg.startTime;

                // The list is assigned by reference, so later changes to the message's list show
                // here too.
                saiChengInfos = msg.saiChengInfos;
                
                iFailedTimes = msg.iFailedTimes;

                iIntegral = msg.iIntegral;

                iVictoryTimes = msg.iVoctoryTimes;

                isOut = msg.isOut;

                iRank = msg.iRank;
            }
            else
            {
                LogFact.Inst().LogError(string.Format("MyScheduleData is null!"));
            }
        }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public long startTime { get; set; }
        /// <summary>
        /// 赛程信息
        /// </summary>
        public List<OneFightInfo> saiChengInfos { get; set; }
        /// <summary>
        /// 胜利的次数
        /// </summary>
        public int iVictoryTimes { get; set; }
        /// <summary>
        /// 失败的次数
        /// </summary>
        public int iFailedTimes { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int iIntegral { get; set; }
        /// <summary>
        /// 是否淘汰(6v6参数无效)
        /// </summary>
        public bool isOut { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public int iRank { get; set; }
    }
}
