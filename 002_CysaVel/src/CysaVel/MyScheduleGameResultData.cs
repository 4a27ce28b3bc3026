/*
 * Holds the outcome of one finished fight as read from a server result message: that fight's info,
 * elimination flag, rank, win and loss counts and points. A null message is logged as an error and
 * leaves every property at its default.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 一场战斗结束的结果
    /// </summary>
    public class MyScheduleGameResultData
    {
        public MyScheduleGameResultData(SCRequestChampionsResult msg)
        {
            if (msg != null)
            {
                // Unlike the schedule summary, this holds a single fight's info, not a list.
                saiChengInfos = msg.saiChengInfos;

                isOut = msg.isOut;

                iRank = msg.iRank;

                iVictoryTimes = msg.iVoctoryTimes;

                iFailedTimes = msg.iFailedTimes;

                iIntegral = msg.iIntegral;
            }
            else
            {
                LogFact.Inst().LogError(string.Format("MyScheduleGameResultData is null!"));
            }
        }

        /// <summary>
        /// 赛程信息
        /// </summary>
        public OneFightInfo saiChengInfos { get; set; }
        /// <summary>
        /// 是否淘汰(6v6参数无效)
        /// </summary>
        public bool isOut { get; set; }
        /// <summary>
        /// 排名
        /// </summary>
        public int iRank { get; set; }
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
    }
}
